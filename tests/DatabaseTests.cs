using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Bills;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.PlayList;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Survey;
using Garvifen.BusinessObjects.UiResources;
using Garvifen.BusinessObjects.User;
using Garvifen.Common.BusinessObjects;
using Interfaces.DB;
using Interfaces.DB.Enums;
using Kiosk.Database;
using Newtonsoft.Json;
using Utilities;
using Xunit;
using Service = Garvifen.BusinessObjects.Service.Service;

namespace Kiosk.Tests
{
    /// <summary>
    /// Each test works on a database of its own in a temp folder, created as on first start. The
    /// tests that start the program share one collection, so they do not run at the same time.
    /// </summary>
    [Collection("Program")]
    public class DatabaseTests
    {
        public DatabaseTests() => NewDatabase();

        internal static void NewDatabase()
        {
            DBManager.DbPath = Path.Combine(NetworkTests.TempFolder(), "DB", "kiosk.db");
            Assert.True(Db<IDBManager>().Initialize());
        }

        private static T Db<T>() => DependencyManager.Resolve<T>();

        private static void AssertSame(object expected, object actual) => Assert.Equal(JsonConvert.SerializeObject(expected), JsonConvert.SerializeObject(actual));

        [Fact]
        public void ProgramStartCreatesTheDatabaseAndTheNextStartReadsWhatWasStored()
        {
            DBManager.DbPath = Path.Combine(NetworkTests.TempFolder(), "DB", "kiosk.db");
            var started = Program.Start();
            Assert.Contains(started, m => m is DBManager && m.IsInitialized);
            Assert.True(File.Exists(DBManager.DbPath));
            Assert.Equal(0, Db<IDBTerminalDataProvider>().KioskPropertiesCount);
            Db<IDBKioskData>().UpdateKioskProperties(new Dictionary<string, string> { ["KioskID"] = "42" });
            Program.Stop(started);

            started = Program.Start();
            Assert.Equal("42", Db<IDBKioskData>().GetKioskProperty(KioskPropertyKeys.KioskID));
            Assert.Equal(1, Db<IDBTerminalDataProvider>().KioskPropertiesCount);
            Program.Stop(started);
        }

        [Fact]
        public void KioskDataIsStoredAndReadBack()
        {
            var kioskData = Db<IDBKioskData>();
            kioskData.UpdateKioskProperties(new Dictionary<string, string> { ["KioskID"] = "7", ["PingFrequency"] = "60" });
            kioskData.UpdateKioskProperties(new Dictionary<string, string> { ["PingFrequency"] = "30" });
            Assert.Equal(new Dictionary<string, string> { ["KioskID"] = "7", ["PingFrequency"] = "30" }, kioskData.GetAllKioskProperties());
            Assert.True(kioskData.HasKey("KioskID"));
            Assert.False(kioskData.HasKey("HeaderLicense"));

            var config = Db<IDBSettingsConfig>();
            Assert.Null(config.GetConfigValue(KioskConfigParameters.VirtualPortSecurity));
            config.AddToKioskConfigSettings(KioskConfigParameters.VirtualPortSecurity, "False");
            config.AddToKioskConfigSettings(KioskConfigParameters.VirtualPortSecurity, "True", 5);
            Assert.Equal("True", config.GetConfigValue(KioskConfigParameters.VirtualPortSecurity));

            var addresses = new List<Address>
            {
                new Address(2, "backup", "https://127.0.0.1:8443/", ServiceTypes.KioskApi, true, "kiosk", 2, 30),
                new Address(1, "main", "https://127.0.0.1:443/", ServiceTypes.KioskApi, "kiosk", 1, null),
                new Address(3, "other", "http://127.0.0.1/", ServiceTypes.Updates, "updates", 1, null)
            };
            var addressManager = Db<IDBServerAddressManager>();
            addressManager.RefreshAddressesList(addresses);
            addressManager.RefreshAddressesList(addresses.Take(2).ToList());
            Assert.Equal(2, Db<IDBTerminalDataProvider>().AddressesCount);
            AssertSame(new[] { addresses[1], addresses[0] }, addressManager.GetAddressesList(ServiceTypes.KioskApi));
        }

        [Fact]
        public void AServiceStaysNotValidUntilMarkedADeletedButtonLeavesNoHashAndCurrentBreaksAreListed()
        {
            var media = new Multimedia { MultimediaId = 501, MultimediaTypeId = 1, MultimediaName = "logo.png", MultimediaCatalog = "services/10", MultimediaMd5 = "ab", FtpUrl = "ftp://127.0.0.1/" };
            var services = Db<IDBServiceManager>();
            services.UpdateServicesInfo(NewService(10, ("Logo", null, media)), "hash-10");

            Assert.Equal(new[] { 10 }, services.NotValidServicesList);
            services.UpdateServiceIntegrity(10, true);
            Assert.Empty(services.NotValidServicesList);

            services.UpdateButtonsInfo(new ButtonInfo { ID = 3, Hash = Guid.NewGuid() });
            Db<IDBButtonsManager>().DeleteButton(3);
            Assert.Empty(Db<IDBButtonsManager>().GetButtonHashes());

            var now = DateTime.Now;
            services.UpdateServicesInTechnicalBrake(new[]
            {
                new ServiceTechnicalBreak { Id = 10, BreakStart = now.AddHours(-1), BreakEnd = now.AddHours(1) },
                new ServiceTechnicalBreak { Id = 11, BreakStart = now.AddHours(1), BreakEnd = now.AddHours(2) }
            });
            Assert.Equal(new[] { 10 }, services.GetServicesInTechnicalBrake());
        }

        [Fact]
        public void ServicesAreFoundByIdentityAndCardBinWithThePayMethodFilter()
        {
            var services = Db<IDBServiceManager>();
            services.UpdateServicesInfo(NewService(1, ("Identity", "UTILITY", null), ("CardBIN", "4149", null)), "h1");
            services.UpdateServicesInfo(NewService(2, ("CardBIN", "414962", null), ("PayMethod", "1", null)), "h2");

            Assert.Equal(1, services.ServiceByIdentity("UTILITY").ID);
            Assert.Null(services.ServiceByIdentity("4149"));
            Assert.Equal(2, services.ServiceByCardBIN("414962").ID);
            Assert.Equal(2, services.ServiceByCardBIN("414962", 2).ID);
            Assert.Null(services.ServiceByCardBIN("414962", 1));
            // The longest BIN that starts the card number wins, unless the filter rules it out.
            Assert.Equal(2, services.ServiceByCardNumberBIN("4149621234567890").ID);
            Assert.Equal(1, services.ServiceByCardNumberBIN("4149621234567890", 1).ID);
            Assert.Equal(1, services.ServiceByCardNumberBIN("4149001234567890").ID);
            Assert.Null(services.ServiceByCardNumberBIN("5168001234567890"));
        }

        [Fact]
        public void DeletedServicesLeaveNoMediaBehindButUiResourceMediaStays()
        {
            var serviceMedia = new Multimedia { MultimediaId = 1, MultimediaName = "a.png" };
            var resourceMedia = new Multimedia { MultimediaId = 2, MultimediaName = "b.png" };
            var services = Db<IDBServiceManager>();
            var multimedia = Db<IDBMultimediaManager>();
            services.UpdateServicesInfo(NewService(5, ("Logo", null, serviceMedia)), "h5");
            var resources = new[] { new UiResource { Id = 1, Key = "Background", MultimediaId = 2, Multimedia = resourceMedia, SkinName = "Default" } };
            Db<IDBUiResourcesManager>().UpdateOverrideResources(resources);
            multimedia.UpdateMultimedia(resources.Select(r => r.Multimedia).ToList());
            Assert.Equal($"count(*){Environment.NewLine}2{Environment.NewLine}", PaymentsTests.Select("SELECT count(*) FROM multimedia"));

            services.DeleteServiceInfoById(5);
            services.ClearUnusedData();

            Assert.Null(services.GetServiceInfo(5));
            AssertSame(new[] { resourceMedia }, multimedia.GetMultimedias());
            Db<IDBUiResourcesManager>().ClearOverrideResources();
            Assert.Equal($"count(*){Environment.NewLine}0{Environment.NewLine}", PaymentsTests.Select("SELECT count(*) FROM ui_resources"));
        }

        [Fact]
        public void TheDetailsDictionaryIsReplacedAndReadBack()
        {
            var details = Db<IDBDetailsManager>();
            var info = new PaymentDetailsDictionaryInfo { Key = "account", Uid = 2185, Priority = 1, ShowOnlyOnFullDetails = true };
            details.UpadateDetailsDictionary(new[] { new PaymentDetailsDictionaryInfo { Key = "old" } });
            details.UpadateDetailsDictionary(new[] { info });
            AssertSame(info, details.GetUidForDetailsKey("account"));
            Assert.Null(details.GetUidForDetailsKey("old"));
        }

        [Fact]
        public void ScreenContentIsStoredAndReadBack()
        {
            var ads = Db<IDbAdManager>();
            var first = new TerminalAd { AdId = 1, IsActive = true };
            ads.UpdateAds(new[] { first });
            ads.DeactivateAllAds();
            var second = new TerminalAd { AdId = 2, IsActive = true, NumberOfShowing = 100, Data = { new AdData() } };
            ads.UpdateAds(new[] { second });
            Assert.Equal($"data{Environment.NewLine}{JsonConvert.SerializeObject(second)}{Environment.NewLine}", PaymentsTests.Select("SELECT data FROM terminal_ads WHERE is_active = 1"));

            var surveys = Db<IDBSurveyManager>();
            var question = new SurveyQuestion { QuestionId = 7, QuestionText = "Как дела?", Answers = new List<SurveyAnswer> { new SurveyAnswer { AnswerID = 1, QuestionID = 7, AnswerText = "Хорошо", SortOrder = 1 } } };
            surveys.UpdateSurveyProfile(new[] { new SurveyProfiles { SurveyProfileId = 2 } }, new[] { new SurveyQuestion { QuestionId = 6 } }, new SurveyProfileQuestion[0]);
            surveys.UpdateSurveyProfile(new[] { new SurveyProfiles { SurveyProfileId = 1, UserGroupProfileId = 3, IsOnlySurvey = true } }, new[] { question },
                                        new[] { new SurveyProfileQuestion { SurveyProfileId = 1, SurveyQuestionId = 7 } });
            Assert.Equal($"data{Environment.NewLine}{JsonConvert.SerializeObject(question)}{Environment.NewLine}", PaymentsTests.Select("SELECT data FROM survey_questions"));
            Assert.Equal(1, surveys.ClearSurveyProfiles());
            Assert.Equal(1, surveys.ClearSurveyQuestions());
            Assert.Equal(0, Db<IDBTerminalDataProvider>().SurveyQuestionCount);
        }

        [Fact]
        public void DeviceDataWrittenThroughQueriesIsReadBack()
        {
            // Rows that no called member writes come in through IExecuteQuery, as on a kiosk.
            var query = Db<IExecuteQuery>();
            query.ExecuteOtherQuery("INSERT INTO kiosk_locks (kiosk_lock_id, serv_id, time_open) VALUES (1, 10, '2026-01-01'), (2, 11, '2026-01-01')");
            Assert.Equal(2, Db<IDBKioskLockManager>().CloseAllKioskLocks());
            Assert.Equal(0, Db<IDBKioskLockManager>().CloseAllKioskLocks());
            Assert.Equal(0, Db<IDBCassetteManager>().LastOpenCassetteId);
            Assert.Equal(2, query.ExecuteOtherQuery("INSERT INTO cassettes (capacity, time_open) VALUES (1000, '2026-01-01'), (1000, '2026-02-01')"));
            Assert.Equal(2, Db<IDBCassetteManager>().LastOpenCassetteId);
            query.ExecuteOtherQuery("UPDATE cassettes SET time_close = '2026-03-01' WHERE cass_id = 2");
            Assert.Equal(1, Db<IDBCassetteManager>().LastOpenCassetteId);

            query.ExecuteOtherQuery("INSERT INTO dispenser_products (product_id, value) VALUES (4, 12); INSERT INTO dispenser_cells (cell, product_id) VALUES (1, 4)");
            Assert.Equal((4, 12), (Db<IDBDispenserManager>().GetCellProduct(1).Id, Db<IDBDispenserManager>().GetCellProduct(1).Value));

            query.ExecuteOtherQuery("INSERT INTO kiosk_devices (device_type_id, device_model, device_serial, time_installed, last_interaction_time) VALUES (12, 'POS', 'SN1', '2026-01-01', '2026-01-02 10:00:00')");
            var device = Db<IDBKioskDeviceManager>().GetKioskDevicesBySerial(12, "SN1");
            Assert.Equal(("POS", new DateTime(2026, 1, 2, 10, 0, 0)), (device.DeviceModel, device.LastInteractionTime.Value));
        }

        [Fact]
        public void RowCountsReadTheTables()
        {
            var counts = Db<IDBTerminalDataProvider>();
            Db<IDBServiceManager>().UpdateServicesInfo(NewService(1, ("Logo", null, new Multimedia { MultimediaId = 1 })), "h");
            Db<IDBLanguageManager>().UpdateLanguages(new List<ServicePageLangParam> { new ServicePageLangParam(1, 1, null, null, "x") });
            Db<IDBUserManager>().UpdateUsers(new List<User> { new User(1, "u", "u", "p") });
            Db<IDBKioskData>().UpdateKioskProperty("KioskID", "1");
            Db<IDBAdvertisementManager>().UpdatePlayList(new List<PlayListItem> { new PlayListItem { PlayListId = 1 } });
            Db<IDBServerAddressManager>().RefreshAddressesList(new List<Address> { new Address(1, "a", "http://127.0.0.1/", ServiceTypes.KioskApi, null, 1, null) });
            Db<IDBSurveyManager>().UpdateSurveyProfile(new SurveyProfiles[0], new[] { new SurveyQuestion { QuestionId = 1 } }, new SurveyProfileQuestion[0]);
            Db<IDBPaymentMethodManager>().UpdatePaymentMethodTypes(new List<PaymentMethodType> { new PaymentMethodType() });
            Db<IDBBillsManager>().UpdateBillAcceptInfos(new List<BillAcceptInfo> { new BillAcceptInfo { Denomination = 10 } });
            Db<IDBDetailsManager>().UpadateDetailsDictionary(new[] { new PaymentDetailsDictionaryInfo { Key = "k" } });
            Db<IDBDetailsManager>().UpdateBlacklistDetailsKeys(new[] { "k" });

            Assert.Equal(Enumerable.Repeat(1L, 11), new long[] { counts.ServicesCount, counts.LanguagesCount, counts.ServiceUsersCount, counts.KioskPropertiesCount, counts.PlayListFilesCount,
                counts.AddressesCount, counts.SurveyQuestionCount, counts.PaymentMethodsCount, counts.BillAcceptInfosCuont,
                counts.DetailsDictionaryCount, counts.BlacklistDetailsDictionaryCount });
        }

        private static ServiceInfo NewService(int id, params (string Name, string Text, Multimedia Media)[] parameters)
        {
            return new ServiceInfo
            {
                Service = new Service
                {
                    ServiceID = id,
                    ServiceName = "Service " + id,
                    PayMax = 4999m,
                    Activated = true,
                    ServiceParams = parameters.Select((p, i) => new ServiceParams { PageParamId = i + 1, PageParamName = p.Name, VarcharValue = p.Text, Multimedia = p.Media }).ToList()
                }
            };
        }
    }
}
