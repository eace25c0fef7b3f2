using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using DependencyModule;
using Garvifen.BusinessObjects.Certificates;
using Garvifen.Terminal.Modules;
using Garvifen.Terminal.Modules.CertificateSigningRequest;
using Interfaces.DependencyInstaller;
using LocalStorage;
using LocalStorage.StorageMembers.BaseMember;
using LocalStorage.StorageMembers.Hrlpers;
using SettingsConfig;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// LocalStorage, DependencyModule, CipherWrapperNET and GarvifenTerminalModules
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

                Assert.Contains(started, m => m is DependencyInstaller && m.IsInitialized);
                Assert.True(DependencyManager.Resolve<IDependencyInstaller>().WaitForInitialization(0));
                Program.Stop(started);
            }
        }

        [Fact]
        public void Dstu7624RoundTripInstallsTheCipherLibsFromTheDependencyServer()
        {
            var csr = CertificateSigningRequestHelper.GenerateCSR(14551);
            var certificate = new X509Certificate2(new CertificateAuthority(csr.KeyPair, "Test CA").IssueCertificateFromPem(csr.CsrPem).GetEncoded());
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
        public void GenerateCsrGivesThePemRequestWithTheTerminalsSubjectAndKey()
        {
            var csr = CertificateSigningRequestHelper.GenerateCSR(14551);

            var parsed = csr.CsrPem.ParsePemToCsr();
            Assert.StartsWith("-----BEGIN CERTIFICATE REQUEST-----", csr.CsrPem);
            Assert.Equal("CN=Terminal№14551,O=Garvifen Inc.,ST=KIEV,C=UA", parsed.GetCertificationRequestInfo().Subject.ToString());
            Assert.Equal(csr.KeyPair.Public, parsed.GetPublicKey());
        }

        [Fact]
        public void EachCertificateGivesItsOwnTerminalId()
        {
            Func<int, byte[]> pfx = kioskId =>
            {
                var csr = CertificateSigningRequestHelper.GenerateCSR(kioskId);
                return TerminalServer.CertificateIssuer.Issue(new CertificateGenerationArgs { KioskID = kioskId, CsrPem = csr.CsrPem }).AddPrivateKeyToCertificate(kioskId.ToString(), csr);
            };
            string file = Path.Combine(Path.GetTempPath(), "14553.pfx");
            File.WriteAllBytes(file, pfx(14553));
            try
            {
                Certificates.ImportFromPFX(pfx(14551), "14551");
                Assert.Equal(14551, Certificates.TerminalID);
                // Another subject gives its own id, not the one kept for the current certificate.
                Assert.Equal(14552, Certificates.GetTerminalID("CN=TERMINAL№14552"));

                // A certificate loaded from a file replaces the id kept for the one before it.
                Certificates.GetTerminalCertificate(file, new System.Net.NetworkCredential("", "14553").SecurePassword);
                Assert.Equal(14553, Certificates.TerminalID);
            }
            finally
            {
                Certificates.DeleteTerminalCertificate();
                File.Delete(file);
            }
        }

        /// <summary>
        /// The dependency server: the folder the build fills (stubs/CipherWrapperCppLib/bin/DependencyServer,
        /// copied beside the tests), with the settings pointed at it while it runs.
        /// </summary>
        internal sealed class DependencyServer : HttpServer
        {
            public DependencyServer() : base(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DependencyServer"))
            {
                DependencyManager.Resolve<SettingsManager>().Settings.NetworkSettings.DependencyServerUrl = Url;
            }
        }
    }
}
