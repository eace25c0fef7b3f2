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

namespace Garvifen.TerminalServer.UpdatesService
{
    /// <summary>
    /// The terminal server's updates service: the commands for the kiosk and the data they fetch.
    /// Methods named *Zip return zipped data.
    /// </summary>
    [ServiceContract]
    public interface IUpdatesService : IDisposable
    {
        [OperationContract] List<KioskCommand> GetCommands();
        [OperationContract] void SetCommandStatus(KioskCommand command);
        [OperationContract] void UpdateSoftwareVersion(Garvifen.BusinessObjects.SoftwareVersion.SoftwareVersion version);
        [OperationContract] void SendSoftwareUpdateProgress(SoftwareUpdateProgress progress);
        [OperationContract] DateTime SynchronizeTime();
        [OperationContract] PlannedConnectResult DoPlannedConnect(PlannedConnectArgs args);
        [OperationContract] byte[] GenerateCertificate(CertificateGenerationArgs args);
        [OperationContract] void SendLogs(int kioskCommandId, string fileName, byte[] data);

        [OperationContract] IEnumerable<PaymentDetailsDictionaryInfo> GetDetailsDictionary();
        [OperationContract] IEnumerable<string> GetBlacklistDetailsDictionary();
        [OperationContract(Name = "GetServicesInfoHashZip")] byte[] GetServicesInfoHashZip();
        [OperationContract(Name = "GetServicesInfoHashByServicesZip")] byte[] GetServicesInfoHashZip(GetServicesInfoHashArgs args);
        [OperationContract] byte[] GetServicesInfoItemZip(int serviceId);
        [OperationContract] IEnumerable<ButtonHash> GetButtonHashes();
        [OperationContract] ButtonInfo GetButtonInfo(int buttonId);
        [OperationContract] List<EvaluationConfig> GetEvaluationConfig();
        [OperationContract] IEnumerable<UiResource> GetUiResources();
        [OperationContract] TerminalAd GetAd(int adId);
        [OperationContract] List<Address> GetAddressTable();
        [OperationContract] List<BillAcceptInfo> GetBillAcceptInfos();
        [OperationContract] Dictionary<string, string> GetKioskInfoListZip();
        [OperationContract] byte[] GetLanguagesBatchZip(int lastLanguageDictionaryId);
        [OperationContract] List<PlayListItem> GetPlayList();
        [OperationContract] List<StatisticType> GetStatisticsTypes();
        [OperationContract] IEnumerable<SurveyProfiles> GetSurveyProfile();
        [OperationContract] IEnumerable<SurveyProfileQuestion> GetSurveyProfileQuestions();
        [OperationContract] List<SurveyQuestion> GetSurveyQuestions();
        [OperationContract] IEnumerable<Garvifen.BusinessObjects.User.User> GetUsersZip();
        [OperationContract] VirtualTokensBinsListResponse GetVirtualTokensBinsListResponseZip(string currentListHash);
    }

    /// <summary>
    /// Progress of a software update, sent to the server while it runs.
    /// </summary>
    public class SoftwareUpdateProgress
    {
        public int KioskCommandID { get; set; }
        public string Message { get; set; }
        public int DownloadingDeploymentInformationProgress { get; set; }
        public int DownloadingApplicationInformationProgress { get; set; }
        public int DownloadingApplicationFilesProgress { get; set; }
    }
}
