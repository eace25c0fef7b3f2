using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Interfaces;
using Interfaces.DB;
using Interfaces.Modules;
using Kiosk.Database;
using Newtonsoft.Json.Linq;
using SettingsConfig;
using Utilities;
using Utilities._7zArchiver;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// The running program (started once for these tests, polling the server every second) and the
    /// terminal server stand-in: each test puts a command or an answer into the stand-in's folder
    /// and reads what the program sent back.
    /// </summary>
    [Collection("Program")]
    public class RemoteControllerTests : IClassFixture<RemoteControllerTests.RunningProgram>
    {
        private static int _lastCommandId = 1000;
        private readonly TerminalServerFixture _server;

        public RemoteControllerTests(TerminalServerFixture server, RunningProgram program)
        {
            _server = server;
            program.Start();
        }

        public sealed class RunningProgram : IDisposable
        {
            private List<IInitializable> _started;

            public string Folder { get; private set; }

            public void Start()
            {
                if (_started != null)
                    return;
                Folder = NetworkTests.TempFolder();
                SettingsManager.SettingsPath = Path.Combine(Folder, SettingsManager.FileName);
                DBManager.DbPath = Path.Combine(Folder, "DB", "kiosk.db");
                DependencyManager.Resolve<IDBManager>().Initialize();
                DependencyManager.Resolve<IDBKioskData>().UpdateKioskProperties(new Dictionary<string, string> { ["PingFrequency"] = "1" });
                _started = Program.Start();
                // The dependency check resets the connection at the end of the start; the program
                // finds it again on its next check, which is made here at once.
                DependencyManager.Resolve<IConnectionManager>().CheckConnectionExists();
            }

            public void Dispose()
            {
                if (_started != null)
                    Program.Stop(_started);
            }
        }

        internal static bool WaitFor(Func<bool> condition, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < until)
                Thread.Sleep(200);
            return condition();
        }

        internal int PutCommand(string command, string rawArgs = null)
        {
            var id = Interlocked.Increment(ref _lastCommandId);
            var commands = Directory.CreateDirectory(Path.Combine(_server.Folder, "commands")).FullName;
            File.WriteAllText(Path.Combine(commands, id + ".json"), new JObject { ["KioskCommandID"] = id, ["CommandID"] = command, ["RawArgs"] = rawArgs }.ToString());
            return id;
        }

        internal IEnumerable<JObject> Received(string operation)
        {
            var received = Path.Combine(_server.Folder, "received");
            return Directory.Exists(received)
                ? Directory.GetFiles(received, "*-" + operation + ".json").OrderBy(o => o).Select(o => JObject.Parse(File.ReadAllText(o))).ToList()
                : new List<JObject>();
        }

        internal JToken StatusOf(int commandId)
        {
            JToken status = null;
            Assert.True(WaitFor(() => (status = Received("SetCommandStatus").Select(o => o["command"]).LastOrDefault(o => (int)o["KioskCommandID"] == commandId)) != null),
                "no status for command " + commandId);
            return status;
        }

        internal static bool Reached(ExitReason reason, bool runDelayStart)
        {
            lock (DispatcherController.Requests)
                return DispatcherController.Requests.Contains(new KeyValuePair<ExitReason, bool>(reason, runDelayStart));
        }

        /// <summary>
        /// The stand-in answers the operation with the JSON until the returned object is disposed.
        /// </summary>
        internal IDisposable PutAnswer(string operation, string json)
        {
            var file = Path.Combine(_server.Folder, "data", operation + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, json);
            return new Answer(file);
        }

        private sealed class Answer : IDisposable
        {
            private readonly string _file;
            public Answer(string file) => _file = file;
            public void Dispose() => File.Delete(_file);
        }

        [Fact]
        public void AConfigurationCommandSavesTheSettingsKeepsWhatItLeavesOutAndRestartsTheProgram()
        {
            // Other commands record the same request: only one that comes with this command counts.
            lock (DispatcherController.Requests)
                DispatcherController.Requests.Clear();
            var status = StatusOf(PutCommand("UpdateKioskConfiguration",
                "{\"UserId\": 5, \"UiConfiguration\": {}, \"NetworkConfiguration\": {\"RetryCount\": 9}, \"PaymentsSettings\": {\"NeedToSendUndeliveredPaymentsBeforeValidation\": false}}"));

            Assert.True((bool)status["ExecutedSuccess"]);
            var saved = new SettingsManager().Settings;
            Assert.Equal(9, saved.NetworkSettings.RetryCount);
            Assert.False(saved.PaymentsSettings.NeedToSendUndeliveredPaymentsBeforeValidation);
            Assert.Equal(2048, saved.PaymentsSettings.PaymentSignKeySize);
            Assert.True(WaitFor(() => Reached(ExitReason.Restart, true)));
        }

        [Fact]
        public void ASendLogsCommandSendsTheProgramsLogFilesAs7zArchives()
        {
            var name = "Dispatcher-test-" + Guid.NewGuid().ToString("N") + ".log";
            var logFile = Garvifen.Lj.DispatcherPathProvider.LogFolder + name;
            File.WriteAllText(logFile, "2026-01-01 INFO test line");
            try
            {
                var id = PutCommand("SendLogsToServer", "logs=1");
                Assert.True((bool)StatusOf(id)["ExecutedSuccess"]);

                var sent = Received("SendLogs").Single(o => (int)o["kioskCommandId"] == id && ((string)o["fileName"]).EndsWith(name + ".7z"));
                var archive = Path.Combine(NetworkTests.TempFolder(), "logs.7z");
                File.WriteAllBytes(archive, (byte[])sent["data"]);
                var extracted = Path.Combine(Path.GetDirectoryName(archive), "out");
                SevenZipHelper.ExtractArchiveFiles(archive, extracted);
                Assert.Equal("2026-01-01 INFO test line", File.ReadAllText(Path.Combine(extracted, name)));
            }
            finally
            {
                File.Delete(logFile);
            }
        }

        [Fact]
        public void ARestartCommandIsReportedThenReachesTheDispatcherController()
        {
            var status = StatusOf(PutCommand("RestartOS"));

            Assert.True((bool)status["ExecutedSuccess"]);
            Assert.True(WaitFor(() => Reached(ExitReason.OsReboot, true)));
        }

        [Fact]
        public void TheHeartbeatReachesTheServerAndItsAnswerLetsPaymentsIn()
        {
            var controller = DependencyManager.Resolve<IRemoteController>();
            using (PutAnswer("DoPlannedConnect", "{\"AllowReceivePayments\": true}"))
                Assert.True(WaitFor(() => controller.ReceivePaymentsEnabled));

            var connect = Received("DoPlannedConnect").Last()["args"];
            Assert.Equal(Environment.UserName, (string)connect["MachineName"]);
            Assert.Null((string)connect["UserId"]);
        }

        [Fact]
        public void TheServersTimeAndTheKioskTimeZoneReachTheSystemClock()
        {
            using (PutAnswer("SynchronizeTime", "\"2031-02-03T04:05:06Z\""))
            {
                DependencyManager.Resolve<IRemoteController>().UpdateTime();

                Assert.True(WaitFor(() =>
                {
                    lock (SystemTime.Requests)
                        return SystemTime.Requests.Contains("SetSystemTime 2031-02-03 04:05:06.000 UTC");
                }));
                lock (SystemTime.Requests)
                    Assert.Contains("SetSystemTimeZone FLE Standard Time", SystemTime.Requests);
            }
        }

        [Fact]
        public void AQueryCommandWhoseConditionHoldsAnEqualsSignSendsItsResult()
        {
            var id = PutCommand("ExecuteQuery", "query=SELECT 6*7 AS answer WHERE 1=1");

            Assert.True((bool)StatusOf(id)["ExecutedSuccess"]);
            var sent = Received("SendLogs").Single(o => (int)o["kioskCommandId"] == id);
            Assert.Equal("query_" + id + ".txt", (string)sent["fileName"]);
            Assert.Equal("answer" + Environment.NewLine + "42" + Environment.NewLine, System.Text.Encoding.UTF8.GetString((byte[])sent["data"]));
        }

        [Fact]
        public void AnUnknownCommandIsReportedAsFailed()
        {
            var status = StatusOf(PutCommand("999"));

            Assert.False((bool)status["ExecutedSuccess"]);
            Assert.Contains("999", (string)status["ErrorMessage"]);
        }

        [Fact]
        public void AHandlerThatFailsBeforeReportingIsReportedByTheDispatcher()
        {
            var status = StatusOf(PutCommand("DownloadBanners", "not json"));

            Assert.False((bool)status["ExecutedSuccess"]);
            Assert.False(string.IsNullOrEmpty((string)status["ErrorMessage"]));
        }

        [Fact]
        public void ACommandThatEndsEarlyIsStillReported()
        {
            // No service hashes come from the server: the update fails.
            Assert.False((bool)StatusOf(PutCommand("UpdateService", "services_to_update=7"))["ExecutedSuccess"]);
            // No survey questions come: the stored survey is cleared.
            Assert.True((bool)StatusOf(PutCommand("UpdateSurvey"))["ExecutedSuccess"]);
        }
    }
}
