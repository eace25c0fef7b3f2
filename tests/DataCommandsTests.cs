using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Garvifen.BusinessObjects;
using Interfaces;
using Interfaces.DB;
using Interfaces.DB.Enums;
using Interfaces.Modules;
using Interfaces.Network.Loader;
using Newtonsoft.Json;
using Utilities;
using Utilities.Evaluation;
using Xunit;
using Multimedia = Garvifen.BusinessObjects.Media.Multimedia;

namespace Kiosk.Tests
{
    /// <summary>
    /// The server's data for the remote controller's data commands, written into the terminal
    /// server stand-in's data folder in the shapes the program reads: the zipped answers (languages,
    /// service hashes and services) by the data contracts of 006, the others by their public
    /// properties. The media are served over HTTP. Dispose removes the files, so that the program
    /// of the other tests finds none of it.
    /// </summary>
    public sealed class ServerData : IDisposable
    {
        public const string ButtonHash = "11111111-2222-3333-4444-555555555555";

        private readonly List<string> _files = new List<string>();
        private readonly string _mediaFolder = NetworkTests.TempFolder();
        private HttpServer _media;

        public bool Written => _media != null;

        public static string Md5(byte[] data) => string.Concat(MD5.Create().ComputeHash(data).Select(b => b.ToString("x2")));

        public void Write(TerminalServerFixture server)
        {
            _media = new HttpServer(_mediaFolder);
            Multimedia.MediaFolder = NetworkTests.TempFolder();

            var folder = server.Folder;
            Put(folder, "GetAddressTable", new[]
            {
                new { Id = 1, Name = "updates", Uri = server.Address, Type = ServiceTypes.Updates, Priority = 1 },
                new { Id = 2, Name = "kiosk api", Uri = PaymentsTests.KioskApiAddress(server), Type = ServiceTypes.KioskApi, Priority = 1 }
            });
            Put(folder, "GetUsersZip", new[]
            {
                new { UserID = 5, UserName = "Іван Коваль", UserLogin = "ivan", UserPassword = Md5(Encoding.UTF8.GetBytes("1234")), UserGroupProfileId = 2 },
                new { UserID = 6, UserName = "Петро Мельник", UserLogin = "petro", UserPassword = Md5(Encoding.UTF8.GetBytes("7777")), UserGroupProfileId = 2 }
            });
            Put(folder, "GetKioskInfoListZip", new Dictionary<string, string>
            {
                ["PingFrequency"] = "1", ["KioskID"] = "14551", ["HeaderLicense"] = "АЕ 123456", ["HeaderPhoneNumber"] = "0 800 300 000",
                ["HeaderPhoneOperatorCodes"] = "50,66,67", ["HeaderPaySystemsTabled"] = "1", ["DisableOSRebootAfterUpdatingKioskProperties"] = "1",
                ["CasetteCapacity"] = "1500"
            });
            Put(folder, "api/v1.0/Kiosk/Update/PaymentMethods/Types", new[] { new { PayMethodId = 1, PayMethodTypeId = 1 }, new { PayMethodId = 2, PayMethodTypeId = 3 } });
            // 80 texts of two languages, two pages: each next page is asked for by the last id of the one before.
            var texts = Enumerable.Range(1, 80).Select(id => new { lang_id = 1 + id % 2, lang_dict_id = id, sub_item = "MainPage", value = "Текст " + id }).ToList();
            Put(folder, "GetLanguagesBatchZip/0", texts.Take(40));
            Put(folder, "GetLanguagesBatchZip/40", texts.Skip(40));
            Put(folder, "GetDetailsDictionary", new[]
            {
                new { Key = "account", Uid = 101, LocalizedUid = "Особовий рахунок", Priority = 1 },
                new { Key = "phone", Uid = 102, LocalizedUid = "Номер телефону", Priority = 2 }
            });
            Put(folder, "GetBlacklistDetailsDictionary", new[] { "card_cvv" });
            Put(folder, "GetBillAcceptInfos", new[]
            {
                new { Denomination = 20, Accept = true, Routing = true }, new { Denomination = 100, Accept = true, Routing = false },
                new { Denomination = 500, Accept = false, Routing = false }
            });
            Put(folder, "GetPlayList", new[] { new { PlayListId = 3, FileName = "promo.mp4", ImageDisplayDuration = 10, SortOrder = 1 } });
            Put(folder, "GetStatisticsTypes", new[] { new { StatisticTypeID = 4, StatisticAuthorID = 0, GroupByObjectID = true, GroupPeriodType = 1, SendingFrequency = 60 } });
            Put(folder, "GetSurveyProfile", new[] { new { SurveyProfileId = 1, UserGroupProfileId = 2, IsOnlySurvey = false } });
            Put(folder, "GetSurveyProfileQuestions", new[] { new { SurveyProfileId = 1, SurveyQuestionId = 9 } });
            Put(folder, "GetSurveyQuestions", new[]
            {
                new { QuestionId = 9, QuestionText = "Чи зручно вам платити?", LayoutType = 1, LayoutMethod = 1, Answers = new[] { new { AnswerID = 1, QuestionID = 9, AnswerText = "Так" } } }
            });
            Put(folder, "GetEvaluationConfig", new[]
            {
                new { RatingType = 1, RatingSubType = (int?)null, IntervalBetweenClients = 3, IntervalByDays = 1, IsEnabled = true,
                      ConfigData = new { QuestionUid = 7, QuestionUidDefaultValue = "Оцініть обслуговування", AnswerOptions = new[] { new { AnswerOptionsId = 1, PayloadData = "5" } } } }
            });
            Put(folder, "GetVirtualTokensBinsListResponseZip", new { ResponseCode = 0, VirtualTokensBinsList = "400000,511111" });
            Put(folder, "GetUiResources", new[] { new { Id = 1, Key = "MainLogo", MultimediaId = 300, Multimedia = Media(300, "ui", "main logo"), SkinName = "Default" } });

            Put(folder, "GetButtonHashes", new[] { new { ButtonId = 10, Hash = ButtonHash } });
            Put(folder, "GetButtonInfo/10", new
            {
                ID = 10, GroupId = 1, Name = "Мобільний зв'язок", Activated = true, TypeID = 1, NormalImage = Media(210, "buttons", "mobile button"),
                Hash = ButtonHash, ServiceIds = new[] { 100, 101 }
            });
            Put(folder, "GetServicesInfoHashZip", new[] { new { ServiceId = 100, ServiceHash = "h100-1" }, new { ServiceId = 101, ServiceHash = "h101-1" } });
            Put(folder, "GetServicesInfoHashByServicesZip", new[] { new { ServiceId = 101, ServiceHash = "h101-2" } });
            foreach (var id in new[] { 100, 101 })
            {
                Put(folder, "GetServicesInfoItemZip/" + id, new
                {
                    service = new
                    {
                        serviceId = id, parentButtonId = 10, serviceName = "Сервіс " + id, activated = true, payMin = 1m, payMax = 5000m,
                        servParams = new object[]
                        {
                            new { page_param_id = 1, page_param_name = "Identity", varchar_value = "svc" + id },
                            new { page_param_id = 2, page_param_name = "Logo", multimedia = Media(1000 + id, "services", "logo of " + id) }
                        }
                    }
                });
            }
        }

        private object Media(decimal id, string catalog, string content)
        {
            var name = Guid.NewGuid().ToString("N") + ".png";
            var body = Encoding.UTF8.GetBytes(content);
            File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(_mediaFolder, catalog)).FullName, name), body);
            return new { MultimediaId = id, MultimediaTypeId = 1m, MultimediaName = name, MultimediaCatalog = catalog, MultimediaMd5 = Md5(body), FtpUrl = _media.Url };
        }

        private void Put(string folder, string answer, object value)
        {
            var file = Path.Combine(folder, "data", answer.Replace('/', Path.DirectorySeparatorChar) + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(value));
            _files.Add(file);
        }

        public void Dispose()
        {
            _media?.Dispose();
            _files.ForEach(File.Delete);
        }
    }

    /// <summary>
    /// The data commands of the remote controller, sent once to the running program (started on a
    /// new database) with the server's data in place: each stores what the server sends and
    /// reports success, and a second start of the program reads it all back.
    /// </summary>
    [Collection("Program")]
    public class DataCommandsTests : IClassFixture<RemoteControllerTests.RunningProgram>, IClassFixture<DataCommandsTests.SentCommands>
    {
        private readonly TerminalServerFixture _server;
        private readonly RemoteControllerTests.RunningProgram _program;
        private readonly SentCommands _commands;
        private readonly RemoteControllerTests _rc;

        public DataCommandsTests(TerminalServerFixture server, RemoteControllerTests.RunningProgram program, SentCommands commands)
        {
            _server = server;
            _program = program;
            _commands = commands;
            _rc = new RemoteControllerTests(server, program);
            if (commands.Ids == null)
                commands.Send(server, _rc);
        }

        public sealed class SentCommands : IDisposable
        {
            private readonly ServerData _data = new ServerData();
            private string _commandsFolder;

            public Dictionary<string, int> Ids { get; private set; }

            public void Send(TerminalServerFixture server, RemoteControllerTests rc)
            {
                // The first pass after the start downloads what the new database lacks; the data
                // goes in once that pass has reported this command, so the commands store it.
                _commandsFolder = Path.Combine(server.Folder, "commands");
                Assert.True(Reported(_commandsFolder, rc.PutCommand("UpdatePlayList")), "the first pass did not end");
                _data.Write(server);
                Ids = new[]
                {
                    "UpdateAddressTable", "UpdateDetailsDictionary", "UpdateBillAcceptInfos", "UpdatePlayList", "UpdateStatisticsTypes", "UpdateSurvey",
                    "UpdateTerminalEvaluationSettings", "UpdateVirtualTokensBinsList", "UpdateServices", "UpdateService", "UpdateUiResources",
                    "UpdateLanguages", "UpdateUsers", "UpdateKioskProperties"
                }.ToDictionary(name => name, name => rc.PutCommand(name, name == "UpdateService" ? "services_to_update=101" : null));
            }

            public void Dispose()
            {
                _data.Dispose();
                // A command that never reported would be carried out by the program of later tests.
                foreach (var id in Ids?.Values ?? Enumerable.Empty<int>())
                    File.Delete(Path.Combine(_commandsFolder, id + ".json"));
            }
        }

        private static T Db<T>() => DependencyManager.Resolve<T>();

        /// <summary>
        /// Whether the stand-in got the command's status (it then moves the command to
        /// commands/done/). The statuses are read only once all are in: a status file is read
        /// while the program writes another may be half written.
        /// </summary>
        internal static bool Reported(string commandsFolder, int id)
        {
            return RemoteControllerTests.WaitFor(() => File.Exists(Path.Combine(commandsFolder, "done", id + ".json")), 60);
        }

        private void AssertSucceeded(params string[] commands)
        {
            var commandsFolder = Path.Combine(_server.Folder, "commands");
            Assert.True(_commands.Ids.Values.All(id => Reported(commandsFolder, id)), "not every command was reported");
            foreach (var name in commands)
            {
                var status = _rc.StatusOf(_commands.Ids[name]);
                Assert.True((bool)status["ExecutedSuccess"], name + ": " + status["ErrorMessage"]);
            }
        }

        [Fact]
        public void TheListCommandsStoreWhatTheServerSends()
        {
            AssertSucceeded("UpdateAddressTable", "UpdateDetailsDictionary", "UpdateBillAcceptInfos", "UpdatePlayList", "UpdateStatisticsTypes",
                            "UpdateSurvey", "UpdateTerminalEvaluationSettings", "UpdateVirtualTokensBinsList");

            AssertAddressesStored(_server);
            AssertDetailsStored();
            AssertBillsStored();
            AssertSurveyStored();
            AssertPlayListStatisticsEvaluationAndBinsStored();
            Assert.Equal(7, TerminalEvaluationHelper.Configs.Single().ConfigData.QuestionUid);
        }

        [Fact]
        public void TheServiceCommandsStoreServicesButtonsAndUiResourcesAndDownloadTheirMedia()
        {
            AssertSucceeded("UpdateServices", "UpdateService", "UpdateUiResources");

            AssertServicesStored("h101-2");
            Assert.Equal(new[] { 101 }, _rc.Received("GetServicesInfoHashByServicesZip").Last()["args"]["ServiceIds"].Select(o => (int)o));
            AssertUiResourcesStored();
        }

        [Fact]
        public void TheZippedLanguagesUsersAndKioskPropertiesAreStored()
        {
            AssertSucceeded("UpdateLanguages", "UpdateUsers", "UpdateKioskProperties");

            var pages = _rc.Received("GetLanguagesBatchZip").Select(o => (int)o["lastLanguageDictionaryId"]).ToList();
            Assert.Equal(new[] { 0, 40, 80 }, pages.Skip(pages.Count - 3));
            AssertLanguagesStored();
            AssertUsersStored();
            AssertKioskPropertiesStored();
        }

        [Fact]
        public void TheBinsListGoesBackAsItsHashAndWhenUnchangedOnlyItsTimeIsRenewed()
        {
            AssertSucceeded("UpdateVirtualTokensBinsList");
            Db<IDBKioskData>().GetKioskProperty(KioskPropertyKeys.VirtualTokensBinsList, out var stored);
            var hash = ServerData.Md5(Encoding.UTF8.GetBytes("400000,511111"));

            int id;
            using (_rc.PutAnswer("GetVirtualTokensBinsListResponseZip/" + hash, "{\"ResponseCode\": 1}"))
                Assert.True(Reported(Path.Combine(_server.Folder, "commands"), id = _rc.PutCommand("UpdateVirtualTokensBinsList")));

            Assert.True((bool)_rc.StatusOf(id)["ExecutedSuccess"]);
            Assert.Equal("Список бінів віртуальних токенів в актуальному стані.", (string)_rc.StatusOf(id)["ErrorMessage"]);
            Assert.Equal(hash, (string)_rc.Received("GetVirtualTokensBinsListResponseZip").Last()["currentListHash"]);
            Assert.Equal("400000,511111", Db<IDBKioskData>().GetKioskProperty(KioskPropertyKeys.VirtualTokensBinsList, out var renewed));
            Assert.True(renewed > stored);
        }

        [Fact]
        public void ASecondStartReadsTheStoredDataBackAndDownloadsNoneOfItAgain()
        {
            AssertSucceeded(_commands.Ids.Keys.ToArray());
            _program.Dispose();
            var downloads = Downloads();

            // The fixture stops these same parts at the end.
            Program.Start();
            DependencyManager.Resolve<IConnectionManager>().CheckConnectionExists();
            Assert.True(Reported(Path.Combine(_server.Folder, "commands"), _rc.PutCommand("UpdatePlayList")), "the first pass did not end");

            Assert.Equal(downloads, Downloads());
            AssertAddressesStored(_server);
            AssertDetailsStored();
            AssertBillsStored();
            AssertSurveyStored();
            AssertPlayListStatisticsEvaluationAndBinsStored();
            AssertServicesStored("h101-2");
            AssertUiResourcesStored();
            AssertLanguagesStored();
            AssertUsersStored();
            AssertKioskPropertiesStored();
        }

        /// <summary>
        /// The server's answers the program asked for that the stand-in records (those with
        /// arguments).
        /// </summary>
        private int Downloads()
        {
            return new[] { "GetLanguagesBatchZip", "GetServicesInfoItemZip", "GetButtonInfo", "GetServicesInfoHashByServicesZip", "GetVirtualTokensBinsListResponseZip", "KioskApi" }
                .Sum(operation => _rc.Received(operation).Count());
        }

        internal static void AssertAddressesStored(TerminalServerFixture server)
        {
            Assert.Equal(new Uri(server.Address), Db<IDBServerAddressManager>().GetAddressesList(ServiceTypes.Updates).Single().Uri);
            Assert.Equal("kiosk api", Db<IDBServerAddressManager>().GetAddressesList(ServiceTypes.KioskApi).Single().Name);
        }

        internal static void AssertUsersStored()
        {
            Assert.Equal($"login{Environment.NewLine}ivan{Environment.NewLine}petro{Environment.NewLine}", PaymentsTests.Select("SELECT login FROM users ORDER BY login"));
        }

        internal static void AssertKioskPropertiesStored()
        {
            Assert.Equal("14551", Db<IDBKioskData>().GetKioskProperty(KioskPropertyKeys.KioskID));
            Assert.Equal("0 800 300 000", Db<IDBKioskData>().GetKioskProperty("HeaderPhoneNumber"));
            // Updated properties refresh the payment methods from the kiosk API.
            Assert.Equal(new[] { 1, 3 }, Db<IDBPaymentMethodManager>().GetPaymentMethodTypes().Select(o => o.PayMethodTypeId));
        }

        internal static void AssertLanguagesStored()
        {
            Assert.Equal(80, Db<IDBTerminalDataProvider>().LanguagesCount);
            var texts = Db<IDBLanguageManager>().FillLanguageDictionary(1)[1]["MainPage"];
            Assert.Equal(40, texts.Count);
            Assert.Equal("Текст 80", texts[80]);
        }

        internal static void AssertDetailsStored()
        {
            Assert.Equal("Особовий рахунок", Db<IDBDetailsManager>().GetUidForDetailsKey("account").LocalizedUid);
            Assert.Equal($"key{Environment.NewLine}card_cvv{Environment.NewLine}", PaymentsTests.Select("SELECT key FROM blacklist_details_dictionary"));
        }

        internal static void AssertBillsStored()
        {
            Assert.Equal(new[] { 20, 100 }, Db<IDBBillsManager>().GetAcceptedBills());
            Assert.Equal(new Dictionary<int, bool> { [20] = true, [100] = false, [500] = false }, Db<IDBBillsManager>().GetBanknoteRouting());
        }

        internal static void AssertSurveyStored()
        {
            Assert.Equal(1, Db<IDBTerminalDataProvider>().SurveyQuestionCount);
            Assert.Equal($"answer{Environment.NewLine}Так{Environment.NewLine}", PaymentsTests.Select("SELECT json_extract(data, '$.Answers[0].AnswerText') AS answer FROM survey_questions"));
        }

        internal static void AssertPlayListStatisticsEvaluationAndBinsStored()
        {
            Assert.Equal($"file{Environment.NewLine}promo.mp4{Environment.NewLine}", PaymentsTests.Select("SELECT json_extract(data, '$.FileName') AS file FROM play_list"));
            Assert.Equal($"frequency{Environment.NewLine}60{Environment.NewLine}", PaymentsTests.Select("SELECT json_extract(data, '$.SendingFrequency') AS frequency FROM statistic_types"));
            Assert.Equal("Оцініть обслуговування", Db<IDBTerminalEvaluations>().GetCofigs().Single().ConfigData.QuestionUidDefaultValue);
            // The time stamp plans the next download of the list.
            Assert.Equal("400000,511111", Db<IDBKioskData>().GetKioskProperty(KioskPropertyKeys.VirtualTokensBinsList, out var stamp));
            Assert.NotNull(stamp);
        }

        /// <summary>
        /// The services (found by their page parameters), their button, and the media of both on
        /// disk as the server's MD5 says; no service is left waiting for its media.
        /// </summary>
        internal static void AssertServicesStored(string hashOf101)
        {
            var services = Db<IDBServiceManager>();
            Assert.Equal(new Dictionary<int, string> { [100] = "h100-1", [101] = hashOf101 }, services.ExistingServices);
            Assert.Empty(services.NotValidServicesList);
            Assert.Equal("Сервіс 100", services.ServiceByIdentity("svc100").Service.ServiceName);
            Assert.Equal("svc101", services.ServiceDataDictionary[101].Single(o => o.Name == "Identity").StringValue);
            var downloads = Db<IMultimediaDownloadManager>();
            foreach (var id in new[] { 100, 101 })
                Assert.True(downloads.ValidateMediaFile(Db<IDBMultimediaManager>().MultimediasForService(id).Single()));

            Assert.Equal(Guid.Parse(ServerData.ButtonHash), Db<IDBButtonsManager>().GetButtonHashes().Single(o => o.ButtonId == 10).Hash);
            var button = JsonConvert.DeserializeObject<Garvifen.Common.BusinessObjects.ButtonInfo>(PaymentsTests.Select("SELECT data FROM buttons WHERE button_id = 10").Split('\n')[1]);
            Assert.Equal(new[] { 100, 101 }, button.ServiceIds);
            Assert.True(downloads.ValidateMediaFile(button.NormalImage));
        }

        internal static void AssertUiResourcesStored()
        {
            Assert.Equal($"key{Environment.NewLine}MainLogo{Environment.NewLine}", PaymentsTests.Select("SELECT json_extract(data, '$.Key') AS key FROM ui_resources"));
            Assert.True(Db<IMultimediaDownloadManager>().ValidateMediaFile(Db<IDBMultimediaManager>().GetMultimedias().Single(o => o.MultimediaId == 300)));
        }
    }

    /// <summary>
    /// The program's first connection on an empty database downloads what the kiosk needs before
    /// it can work (DownloadBasicData: addresses, users, kiosk properties; then languages, services,
    /// details, bill settings, payment methods and the survey), with no command from the server.
    /// </summary>
    [Collection("Program")]
    public class BasicDataTests : IClassFixture<RemoteControllerTests.RunningProgram>, IClassFixture<ServerData>
    {
        private readonly TerminalServerFixture _server;

        public BasicDataTests(TerminalServerFixture server, RemoteControllerTests.RunningProgram program, ServerData data)
        {
            _server = server;
            if (!data.Written)
            {
                data.Write(server);
                // The basic data is downloaded once per process; a new process starts with it still
                // to do, and the tests before may have started the program in this one.
                DependencyManager.Resolve<IRemoteController>().GetType()
                                 .GetField("_notFirstConnection", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            }
            program.Start();
        }

        [Fact]
        public void OnAnEmptyDatabaseTheFirstConnectionDownloadsWhatTheKioskNeeds()
        {
            // The survey comes last.
            Assert.True(RemoteControllerTests.WaitFor(() => DependencyManager.Resolve<IDBTerminalDataProvider>().SurveyQuestionCount > 0, 60), "no survey downloaded");

            DataCommandsTests.AssertAddressesStored(_server);
            DataCommandsTests.AssertUsersStored();
            DataCommandsTests.AssertKioskPropertiesStored();
            DataCommandsTests.AssertLanguagesStored();
            DataCommandsTests.AssertServicesStored("h101-1");
            DataCommandsTests.AssertDetailsStored();
            DataCommandsTests.AssertBillsStored();
            DataCommandsTests.AssertSurveyStored();
        }
    }
}
