using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using DependencyModule;
using Garvifen.Terminal.Modules;
using Garvifen.Terminal.Modules.CertificateSigningRequest;
using Interfaces.DependencyInstaller;
using LocalStorage;
using LocalStorage.StorageMembers.BaseMember;
using LocalStorage.StorageMembers.Hrlpers;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using SettingsConfig;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// 010 LocalStorage, 003 DependencyModule, 001 CipherWrapperNET and 007 GarvifenTerminalModules
    /// as the start joins them.
    /// </summary>
    [Collection("Program")]
    public class ModulesTests
    {
        [Fact]
        public void StartCreatesTheLocalStorageAndASecondInstanceReloadsWhatWasSaved()
        {
            var file = Path.Combine(StorageManager.StoragePath, "garvifen_storage.xml");
            File.Delete(file);

            var started = Program.Start();
            var storage = started.OfType<StorageManager>().Single();
            Assert.True(File.Exists(file));
            Assert.Equal(Storage.CurrentVersion, storage.Storage.Version);

            var backupTime = new DateTime(2024, 5, 1, 10, 30, 0);
            storage.Storage.AfterStart.SetValue(StorageKeys.LastExitCode, 3);
            storage.Storage.Settings.SetValue(StorageKeys.LastBackupSettingsTime, backupTime);
            storage.Storage.Settings.SetValue(StorageKeys.SettingsBackup, "<Settings />");
            storage.Storage.ProzoraImages.Images.Add(new ImageInfo { Name = "main", FileName = "main.png", FileHash = "ab12" });
            storage.Save();
            Program.Stop(started);

            var second = new StorageManager();
            Assert.True(second.Initialize());
            Assert.Equal(3, second.Storage.AfterStart.Value<int>(StorageKeys.LastExitCode));
            Assert.Equal(backupTime, second.Storage.Settings.Value<DateTime>(StorageKeys.LastBackupSettingsTime));
            Assert.Equal("<Settings />", second.Storage.Settings.GetValue<string>(StorageKeys.SettingsBackup));
            Assert.Equal("main.png", second.Storage.ProzoraImages.Images.Single().FileName);
        }

        [Fact]
        public void AnOlderStorageIsMigratedToTheCurrentVersionAndKeepsItsValues()
        {
            var old = new StorageManager { Storage = new Storage { Version = 1 } };
            old.Storage.AfterStart.SetValue(StorageKeys.LastExitCode, 5);
            old.Save();

            var manager = new StorageManager();
            manager.Initialize();

            Assert.Equal(Storage.CurrentVersion, manager.Storage.Version);
            Assert.Equal(5, manager.Storage.AfterStart.Value<int>(StorageKeys.LastExitCode));
            Assert.Equal(Storage.CurrentVersion, new StorageManager().Load().Version);
        }

        [Fact]
        public void StartRunsTheDependencyCheckToItsEndAndGoesOn()
        {
            using (new DependencyServer())
            {
                var started = Program.Start();

                Assert.Contains(started, m => m is StorageManager);
                Assert.True(DependencyManager.Resolve<IDependencyInstaller>().WaitForInitialization(0));
                Program.Stop(started);
            }
        }

        [Fact]
        public void Dstu7624RoundTripInstallsTheCipherLibsFromTheDependencyServer()
        {
            var certificate = new X509Certificate2(IssueTerminalCertificate(new X509Name("CN=Terminal№14551,O=Garvifen Inc.,ST=KIEV,C=UA")).Item2);
            var message = Encoding.UTF8.GetBytes("{\"Data\":\"платіж 100.50 UAH\"}");
            string cleared;
            Assert.True(DependencyManager.Resolve<IDependencyInstaller>().ClearDependenciesCache("CipherLibsV3", out cleared));
            Assert.False(DependencyChecker.IsCipherLibsInstalled());
            // The program checks for the CipherLibs once, when CipherWrapper is first used; another
            // test of this process may have used it, so it is told that they are missing, as a
            // fresh program would find.
            typeof(CipherWrapperNET.CipherWrapper).GetField("LibIsMissing", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, true);

            byte[] encrypted, decrypted, broken;
            using (new DependencyServer())
            {
                Assert.True(Certificates.EncryptDSTU7624(message, out encrypted, certificate));
            }

            Assert.True(DependencyChecker.IsCipherLibsInstalled());
            Assert.NotEqual(message, encrypted.Skip(32).Take(message.Length));
            Assert.True(Certificates.DecryptDSTU7624(encrypted, out decrypted, certificate));
            Assert.Equal(message, decrypted);
            Assert.False(Certificates.DecryptDSTU7624(encrypted.Take(encrypted.Length - 1).ToArray(), out broken, certificate));
            Assert.Empty(broken);
        }

        [Fact]
        public void GenerateCsrGivesASignedRequestForTheTerminal()
        {
            var csr = CertificateSigningRequestHelper.GenerateCSR(14551);

            var parsed = csr.CsrPem.ParsePemToCsr();
            Assert.StartsWith("-----BEGIN CERTIFICATE REQUEST-----", csr.CsrPem);
            Assert.True(parsed.Verify());
            Assert.Equal("CN=Terminal№14551,O=Garvifen Inc.,ST=KIEV,C=UA", parsed.GetCertificationRequestInfo().Subject.ToString());
            Assert.Equal(csr.KeyPair.Public, parsed.GetPublicKey());
        }

        [Fact]
        public void ServerPfxWithTheCsrKeyAddedIsImportedAndGivesTheTerminalIdentity()
        {
            var name = new X509Name("CN=Terminal№14551,O=Garvifen Inc.,ST=KIEV,C=UA,INITIALS=BA-7730,GIVENNAME=HDD-5521");
            var issued = IssueTerminalCertificate(name);
            var csr = issued.Item1;
            var serverStore = new Pkcs12Store();
            serverStore.SetCertificateEntry("Root", new X509CertificateEntry(issued.Item3));
            serverStore.SetCertificateEntry(name.ToString(), new X509CertificateEntry(new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(issued.Item2)));
            byte[] serverPfx;
            using (var stream = new MemoryStream())
            {
                serverStore.Save(stream, "14551".ToCharArray(), new SecureRandom());
                serverPfx = stream.ToArray();
            }

            try
            {
                var imported = Certificates.ImportFromPFX(serverPfx.AddPrivateKeyToCertificate("14551", csr), "14551");

                Assert.True(imported.HasPrivateKey);
                Assert.Same(imported, Certificates.Current);
                var store = new X509Store("Garvifen", StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                Assert.Equal(imported.Thumbprint, store.Certificates.Cast<X509Certificate2>().Single().Thumbprint);
                store.Close();
                Assert.Equal(14551, Certificates.TerminalID);
                Assert.Equal("BA-7730", Certificates.CertiBillAcceptorSerialNumber);
                Assert.Equal("HDD-5521", Certificates.HddSerialNumber);
            }
            finally
            {
                Certificates.DeleteTerminalCertificate();
            }
        }

        /// <summary>
        /// A CSR for the subject, the terminal certificate a test CA issues for it (DER) and the CA's
        /// certificate.
        /// </summary>
        private static Tuple<CSR, byte[], Org.BouncyCastle.X509.X509Certificate> IssueTerminalCertificate(X509Name subject)
        {
            var keyGen = new RsaKeyPairGenerator();
            keyGen.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            var caKeys = keyGen.GenerateKeyPair();
            var caName = "Test Terminal CA";
            var caCsr = CertificateSigningRequestHelper.GenerateCSR(caKeys, new X509Name("CN=" + caName));
            var caCertificate = new CertificateAuthority(caKeys, caName).IssueCertificate(caCsr);

            var keys = keyGen.GenerateKeyPair();
            var request = CertificateSigningRequestHelper.GenerateCSR(keys, subject);
            var csr = new CSR { x509Name = subject, KeyPair = keys, pkcs10CertificationRequest = request, CsrPem = request.GetPem() };
            var certificate = new CertificateAuthority(caKeys, caName).IssueCertificateFromPem(csr.CsrPem);
            return Tuple.Create(csr, certificate.GetEncoded(), caCertificate);
        }

        /// <summary>
        /// The dependency server: a plain HTTP server on 127.0.0.1 that serves the folder the build
        /// fills (stubs/CipherWrapperCppLib/bin/DependencyServer, copied beside the tests), with the
        /// settings pointed at it while it runs.
        /// </summary>
        internal sealed class DependencyServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly string _folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DependencyServer");

            public DependencyServer()
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
                probe.Stop();
                _listener.Prefixes.Add(url);
                _listener.Start();
                DependencyManager.Resolve<SettingsManager>().Settings.NetworkSettings.DependencyServerUrl = url;
                new Thread(Serve) { IsBackground = true }.Start();
            }

            private void Serve()
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (Exception) { return; }
                    var file = Path.Combine(_folder, context.Request.Url.AbsolutePath.TrimStart('/'));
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
            }

            public void Dispose() => _listener.Close();
        }
    }
}
