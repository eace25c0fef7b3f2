// Stand-in for the terminal server's updates service (the real server is not part of this
// project). Every answer comes from the data folder, every call with arguments is written to it;
// see DataFolder.
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Bills;
using Garvifen.BusinessObjects.Certificates;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;
using Garvifen.BusinessObjects.PlayList;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Statistic;
using Garvifen.BusinessObjects.Survey;
using Garvifen.BusinessObjects.UiResources;
using Garvifen.BusinessObjects.СustomerRatings;
using Garvifen.Common.BusinessObjects;
using Garvifen.TerminalServer.UpdatesService;

namespace TerminalServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class UpdatesService : IUpdatesService
    {
        private readonly DataFolder _folder;

        public UpdatesService(DataFolder folder)
        {
            _folder = folder;
        }

        public List<KioskCommand> GetCommands() => _folder.Commands();
        public void SetCommandStatus(KioskCommand command) => _folder.CommandStatus(command);
        public void UpdateSoftwareVersion(Garvifen.BusinessObjects.SoftwareVersion.SoftwareVersion version) => _folder.Answer<object>(version);
        public void SendSoftwareUpdateProgress(SoftwareUpdateProgress progress) => _folder.Answer<object>(progress);
        public DateTime SynchronizeTime() => _folder.Answer<DateTime?>() ?? DateTime.UtcNow;
        public PlannedConnectResult DoPlannedConnect(PlannedConnectArgs args) => _folder.Answer<PlannedConnectResult>(args);
        public byte[] GenerateCertificate(CertificateGenerationArgs args) => _folder.Answer<byte[]>(args) ?? CertificateIssuer.Issue(args);
        public void SendLogs(int kioskCommandId, string fileName, byte[] data) => _folder.Answer<object>(kioskCommandId, fileName, data);

        public IEnumerable<PaymentDetailsDictionaryInfo> GetDetailsDictionary() => _folder.Answer<List<PaymentDetailsDictionaryInfo>>();
        public IEnumerable<string> GetBlacklistDetailsDictionary() => _folder.Answer<List<string>>();
        public byte[] GetServicesInfoHashZip() => _folder.Answer<byte[]>();
        public byte[] GetServicesInfoHashZip(GetServicesInfoHashArgs args) => _folder.Answer<byte[]>(args);
        public byte[] GetServicesInfoItemZip(int serviceId) => _folder.Answer<byte[]>(serviceId);
        public IEnumerable<ButtonHash> GetButtonHashes() => _folder.Answer<List<ButtonHash>>();
        public ButtonInfo GetButtonInfo(int buttonId) => _folder.Answer<ButtonInfo>(buttonId);
        public List<EvaluationConfig> GetEvaluationConfig() => _folder.Answer<List<EvaluationConfig>>();
        public IEnumerable<UiResource> GetUiResources() => _folder.Answer<List<UiResource>>();
        public TerminalAd GetAd(int adId) => _folder.Answer<TerminalAd>(adId);
        public List<Address> GetAddressTable() => _folder.Answer<List<Address>>();
        public List<BillAcceptInfo> GetBillAcceptInfos() => _folder.Answer<List<BillAcceptInfo>>();
        public Dictionary<string, string> GetKioskInfoListZip() => _folder.Answer<Dictionary<string, string>>();
        public byte[] GetLanguagesBatchZip(int lastLanguageDictionaryId) => _folder.Answer<byte[]>(lastLanguageDictionaryId);
        public List<PlayListItem> GetPlayList() => _folder.Answer<List<PlayListItem>>();
        public List<StatisticType> GetStatisticsTypes() => _folder.Answer<List<StatisticType>>();
        public IEnumerable<SurveyProfiles> GetSurveyProfile() => _folder.Answer<List<SurveyProfiles>>();
        public IEnumerable<SurveyProfileQuestion> GetSurveyProfileQuestions() => _folder.Answer<List<SurveyProfileQuestion>>();
        public List<SurveyQuestion> GetSurveyQuestions() => _folder.Answer<List<SurveyQuestion>>();
        public IEnumerable<Garvifen.BusinessObjects.User.User> GetUsersZip() => _folder.Answer<List<Garvifen.BusinessObjects.User.User>>();
        public VirtualTokensBinsListResponse GetVirtualTokensBinsListResponseZip(string currentListHash) => _folder.Answer<VirtualTokensBinsListResponse>(currentListHash);

        public void Dispose()
        {
        }
    }
}
