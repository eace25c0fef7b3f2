using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Garvifen.BusinessObjects.Media;
using Interfaces;
using Interfaces.Modules;
using Interfaces.Network.Loader;
using log4net.Appender;
using log4net.Config;
using Network;
using Network.Commands;
using Network.Helpers;
using Network.Tools;
using Newtonsoft.Json;
using SerialPortLib;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// The tests that start the program run one at a time, next to the terminal server stand-in
    /// (the program waits for the server's connection while it starts).
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<TerminalServerFixture>
    {
    }

    public sealed class TerminalServerFixture : IDisposable
    {
        private readonly TerminalServerProcess _host;

        public TerminalServerFixture()
        {
            Folder = NetworkTests.TempFolder();
            var port = NetworkTests.FreePort();
            _host = new TerminalServerProcess(Folder, port);
            Address = $"http://127.0.0.1:{port}/TerminalServer/";
            ConnectionManager.NetworkSettings.TerminalServerAddress = Address;
            // RemoteController keeps an operation of the synchronization context it is created on
            // (AsyncOperationManager.CreateOperation); a test that created it under xunit's context
            // would wait for that operation to end. It is created here, on a thread without one.
            System.Threading.Tasks.Task.Run(() => DependencyManager.Resolve<IRemoteController>()).Wait();
        }

        public string Folder { get; }
        public string Address { get; }

        public void Dispose() => _host.Dispose();
    }

    /// <summary>
    /// The terminal-server stand-in run as a process of its own, as beside the real program (in
    /// the test process, Mono's ServiceHost would leave finished TransactionScopes on the pool
    /// threads it dispatches on, which break the tests' SQLite connections).
    /// </summary>
    internal sealed class TerminalServerProcess : IDisposable
    {
        private readonly Process _process;

        public TerminalServerProcess(string folder, int port)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TerminalServer.exe");
            _process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" \"{folder}\" {port}") { UseShellExecute = false, RedirectStandardOutput = true });
            _process.StandardOutput.ReadLine(); // printed once the host is open
        }

        public void Dispose()
        {
            _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }
    }

    [Collection("Program")]
    public class NetworkTests
    {
        private readonly TerminalServerFixture _server;

        public NetworkTests(TerminalServerFixture server)
        {
            _server = server;
        }

        internal static string TempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        }

        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void TheStartedProgramConnectsToTheTerminalServerAndItsClientReachesIt()
        {
            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            var manager = DependencyManager.Resolve<IConnectionManager>();
            var established = 0;
            EventHandler onEstablished = (s, e) => established++;
            manager.ConnectionEstablished += onEstablished;
            var started = Program.Start();
            try
            {
                Assert.Contains(started, m => m is ConnectionManager);
                Assert.True(RemoteControllerTests.WaitFor(() => established > 0));
                Assert.Contains(log.GetEvents(), e => e.RenderedMessage.Contains("установлено") && e.RenderedMessage.Contains(_server.Address));

                using (var client = manager.UpdatesService)
                    client.UpdateSoftwareVersion(new Garvifen.BusinessObjects.SoftwareVersion.SoftwareVersion { Version = "1.2.3" });
                var received = Directory.GetFiles(Path.Combine(_server.Folder, "received"), "*UpdateSoftwareVersion.json");
                Assert.Contains(received, file => File.ReadAllText(file).Contains("1.2.3"));
            }
            finally
            {
                manager.ConnectionEstablished -= onEstablished;
                Program.Stop(started);
                log4net.LogManager.GetRepository().ResetConfiguration();
            }
        }

        [Fact]
        public void QueuedActionsRunWhenTheServerComesUpAndRunAtOnceWhileItIsUp()
        {
            var port = FreePort();
            ConnectionManager.NetworkSettings.TerminalServerAddress = $"http://127.0.0.1:{port}/TerminalServer/";
            var manager = DependencyManager.Resolve<IConnectionManager>();
            var queue = DependencyManager.Resolve<IConnectionActionQueue>();
            // The manager is not initialized here: its timer's first check would race the checks
            // this test makes.
            ((IInitializable)queue).Initialize();
            var broken = 0;
            EventHandler onBroken = (s, e) => broken++;
            manager.ConnectionBroken += onBroken;
            try
            {
                manager.IsConnected = true;
                Assert.False(manager.CheckConnectionExists());
                Assert.Equal(1, broken);

                var ran = new ManualResetEvent(false);
                queue.ExecuteOrEnqueueAction(() => ran.Set());
                Assert.False(ran.WaitOne(500));

                var host = new TerminalServerProcess(TempFolder(), port);
                try
                {
                    manager.Start();
                    Assert.True(manager.IsConnected);
                    Assert.True(ran.WaitOne(TimeSpan.FromSeconds(10)));

                    var ranAtOnce = false;
                    queue.ExecuteOrEnqueueAction(() => ranAtOnce = true);
                    Assert.True(ranAtOnce);
                }
                finally
                {
                    host.Dispose();
                }
            }
            finally
            {
                manager.ConnectionBroken -= onBroken;
                ((IInitializable)queue).Uninitialize();
                manager.Uninitialize();
                ConnectionManager.NetworkSettings.TerminalServerAddress = _server.Address;
            }
        }

        [Fact]
        public void DownloadManagerKeepsAFileWithTheRightMd5AndRetriesOnceOnAWrongOne()
        {
            var content = Encoding.UTF8.GetBytes("media " + Guid.NewGuid());
            var served = TempFolder();
            Directory.CreateDirectory(Path.Combine(served, "services"));
            using (var server = new HttpServer(served))
            {
                Multimedia.MediaFolder = TempFolder();
                var manager = DependencyManager.Resolve<IMultimediaDownloadManager>();
                var good = new Multimedia { FtpUrl = server.Url, MultimediaCatalog = "services", MultimediaName = Guid.NewGuid() + ".png", MultimediaMd5 = ServerData.Md5(content) };
                File.WriteAllBytes(Path.Combine(served, "services", good.MultimediaName), content);

                Assert.True(manager.BeginDownload(good));
                Assert.Equal(content, File.ReadAllBytes(good.LocalPath));
                Assert.Equal(DownloadResults.Success, good.DownloadResultId);
                Assert.True(manager.ValidateMediaFile(good));

                server.Requests = 0;
                var bad = new Multimedia { FtpUrl = good.FtpUrl, MultimediaCatalog = "services", MultimediaName = Guid.NewGuid() + ".png", MultimediaMd5 = new string('0', 32) };
                File.WriteAllBytes(Path.Combine(served, "services", bad.MultimediaName), content);
                Assert.False(manager.BeginDownload(bad));
                Assert.Equal(2, server.Requests);
                Assert.NotEqual(DownloadResults.Success, bad.DownloadResultId);
            }
        }

        [Fact]
        public void AtCommandsAndUssdRequestsGetTheModemsAnswers()
        {
            WithModem(new Dictionary<string, string[]>
            {
                ["ATI"] = new[] { "^RSSI: 20", "Manufacturer: TEST", "OK" },
                ["AT+CUSD=1,\"AA180C3602\",15"] = new[] { "OK", "+CUSD: 0,\"" + PduConverter.ToPdu("Balance 10.50") + "\",15" },
                ["AT+CUSD=1,\"*101#\",15"] = new[] { "OK", "+CUSD: 0,\"04110430043B0430043D0441\",72" },
                ["AT+CUSD=2"] = new[] { "OK" }
            }, port =>
            {
                string result;
                Assert.True(ATCommandSender.SendCommand(port, "ATI", out result));
                Assert.Equal("ATI Manufacturer: TEST OK", result);

                Assert.False(ATCommandSender.SendCommand(port, "AT+CSQ", out result));
                Assert.Null(result);

                Assert.True(ATCommandSender.SendUSSDCommand(port, "*100#", true, out result));
                Assert.Equal("Balance 10.50", result);

                Assert.True(ATCommandSender.SendUSSDCommand(port, "*101#", false, out result));
                Assert.Equal("Баланс", result);
            });
        }

        [Fact]
        public void AnExchangeWithoutItsFinalLineEndsInNoAnswerAfterItsTimeout()
        {
            // The modem start's closing of the USSD session waits for a +CUSD line; this modem
            // answers OK alone.
            WithModem(new Dictionary<string, string[]> { ["AT+CUSD=2"] = new[] { "OK" } }, port =>
            {
                var exchange = Task.Run(() => ATCommand.Send(port, "AT+CUSD=2", true, TimeSpan.FromSeconds(1)));
                Assert.True(exchange.Wait(TimeSpan.FromSeconds(10)));
                Assert.Equal(ATCommandResult.NoResponse, exchange.Result.Status);
            });
        }

        /// <summary>
        /// Runs the modem stand-in with the given table and hands its terminal, opened as the modem
        /// code opens its port, to the exchange.
        /// </summary>
        private static void WithModem(Dictionary<string, string[]> answers, Action<SerialPort> exchange)
        {
            var table = Path.Combine(TempFolder(), "table.json");
            File.WriteAllText(table, JsonConvert.SerializeObject(answers));
            var modem = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "modem.py")}\" \"{table}\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            try
            {
                var path = modem.StandardOutput.ReadLine();
                using (var port = new SerialPortIO(new SerialPortConfig(path, 115200, 8, StopBits.One, Parity.None, false, false)))
                    exchange(port.InternalPort);
            }
            finally
            {
                modem.StandardInput.Close();
                if (!modem.WaitForExit(5000))
                    modem.Kill();
            }
        }

        [Fact]
        public void PduConverterPacksAndUnpacksGsmSevenBitAndLeavesDigitsAsText()
        {
            // Seven septets leave seven spare bits: they carry a CR, which reading drops.
            Assert.Equal("1234567", PduConverter.FromPdu(PduConverter.ToPdu("1234567")));
            Assert.EndsWith("1A", PduConverter.ToPdu("1234567"));
            Assert.Equal("[€] {x}", PduConverter.FromPdu(PduConverter.ToPdu("[€] {x}")));
            Assert.Equal("1234", PduConverter.DetectEncodingAndDecode("1234"));
        }
    }

    /// <summary>
    /// A plain HTTP server on 127.0.0.1 serving the files of a folder (404 for others); it counts
    /// the requests.
    /// </summary>
    internal class HttpServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        public int Requests;

        public HttpServer(string folder)
        {
            Url = $"http://127.0.0.1:{NetworkTests.FreePort()}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    Interlocked.Increment(ref Requests);
                    var file = Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/'));
                    if (File.Exists(file))
                    {
                        var bytes = File.ReadAllBytes(file);
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public string Url { get; }

        public void Dispose() => _listener.Close();
    }
}
