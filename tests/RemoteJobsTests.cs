using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Garvifen.BusinessObjects.Certificates;
using Garvifen.BusinessObjects.Media;
using Garvifen.Terminal.Modules;
using Garvifen.Terminal.Modules.CertificateSigningRequest;
using Interfaces;
using Interfaces.DB;
using Interfaces.Device;
using Interfaces.Device.Readers.Nfc;
using Interfaces.Language;
using NfcReader;
using SettingsConfig;
using Utilities;
using Xunit;

namespace Kiosk.Tests
{
    /// <summary>
    /// The remote controller's jobs that run through the program's language context, certificate
    /// manager, MD5 helper, and the NFC reader and skin stand-ins: each command is put into the
    /// terminal-server stand-in's folder and its reported status read back (RemoteControllerTests'
    /// helpers, on the running program).
    /// </summary>
    [Collection("Program")]
    public class RemoteJobsTests : IClassFixture<RemoteControllerTests.RunningProgram>
    {
        private readonly RemoteControllerTests _remote;

        public RemoteJobsTests(TerminalServerFixture server, RemoteControllerTests.RunningProgram program)
        {
            _remote = new RemoteControllerTests(server, program);
        }

        [Fact]
        public void AnNfcCommandSavesTheChoiceAndReportsWhetherTheReaderWasFound()
        {
            var readers = NetworkTests.TempFolder();
            NfcReaderSearchManager.ReadersFolder = readers;
            var device = DependencyManager.Resolve<IDeviceSearchManager<INfcReader>>().Device;

            var notFound = _remote.StatusOf(_remote.PutCommand("UpdateNfcSettings", "use_nfc_reader=1"));
            Assert.True((bool)notFound["ExecutedSuccess"]);
            Assert.Equal("NFC Reader не знайдено.", (string)notFound["ErrorMessage"]);
            Assert.False(device.ІsFound);
            Assert.True(new SettingsManager().Settings.DeviceSettings.UseNfcReader);

            File.WriteAllText(Path.Combine(readers, "reader.json"), "{\"Model\": \"ACR122U\", \"Serial\": \"RR-554\"}");
            var found = _remote.StatusOf(_remote.PutCommand("UpdateNfcSettings", "use_nfc_reader=1"));
            Assert.True((bool)found["ExecutedSuccess"]);
            Assert.Equal("NFC Reader знайдено (ACR122U).", (string)found["ErrorMessage"]);
            Assert.True(device.ІsFound);

            var off = _remote.StatusOf(_remote.PutCommand("UpdateNfcSettings", "use_nfc_reader=0"));
            Assert.True((bool)off["ExecutedSuccess"]);
            Assert.False(device.ІsFound);
            Assert.False(new SettingsManager().Settings.DeviceSettings.UseNfcReader);
        }

        [Fact]
        public void ASkinCommandSwitchesToAnInstalledSkin()
        {
            var updated = new List<string>();
            EventHandler<SkinUpdateEventArgs> onUpdated = (s, e) => { lock (updated) updated.Add(e.SkinName); };
            var controller = DependencyManager.Resolve<IRemoteController>();
            controller.SkinUpdated += onUpdated;
            try
            {
                var status = _remote.StatusOf(_remote.PutCommand("UpdateSkin", "user_id=5;skin_name=NewYear"));

                Assert.True((bool)status["ExecutedSuccess"]);
                Assert.True(RemoteControllerTests.WaitFor(() => { lock (updated) return updated.Contains("NewYear"); }));
            }
            finally
            {
                controller.SkinUpdated -= onUpdated;
            }
        }

        [Fact]
        public void ASkinThatIsNotInstalledOrABlockedSkinChangeIsReportedAsFailed()
        {
            var missing = _remote.StatusOf(_remote.PutCommand("UpdateSkin", "user_id=5;skin_name=Ocean"));
            Assert.False((bool)missing["ExecutedSuccess"]);
            Assert.Equal("Скін Ocean не знайдено.", (string)missing["ErrorMessage"]);

            var kioskData = DependencyManager.Resolve<IDBKioskData>();
            kioskData.UpdateKioskProperty("BlockChangingSkin", "Default");
            try
            {
                var blocked = _remote.StatusOf(_remote.PutCommand("UpdateSkin", "user_id=5;skin_name=NewYear"));
                Assert.False((bool)blocked["ExecutedSuccess"]);
                Assert.Equal("На терміналі заборонено змінювати скін", (string)blocked["ErrorMessage"]);
            }
            finally
            {
                kioskData.UpdateKioskProperty("BlockChangingSkin", "");
            }
        }

        [Fact]
        public void TheLanguagesCommandStoresTheTextsAndTheLanguageContextShowsThem()
        {
            var uid = 700000 + new Random().Next(10000);
            var batch = _remote.PutAnswer("GetLanguagesBatchZip/0",
                "[{\"lang_id\": 1, \"lang_dict_id\": " + uid + ", \"value\": \"Оплата\"}," +
                " {\"lang_id\": 3, \"lang_dict_id\": " + uid + ", \"value\": \"Payment\"}," +
                " {\"lang_id\": 1, \"lang_dict_id\": " + (uid + 1) + ", \"value\": \"Квитанція\"}]");
            try
            {
                var status = _remote.StatusOf(_remote.PutCommand("UpdateLanguages"));

                Assert.True((bool)status["ExecutedSuccess"]);
                Assert.Equal("С сервера получено 3 языков по умолчанию", (string)status["ErrorMessage"]);
                Assert.Equal(3, DependencyManager.Resolve<IDBTerminalDataProvider>().LanguagesCount);
                var language = DependencyManager.Resolve<ILanguageContext>();
                Assert.True(RemoteControllerTests.WaitFor(() => language.Translate(uid) == "Оплата"));
                Assert.Equal("uk-UA", language.Culture.Name);
            }
            finally
            {
                batch.Dispose();
            }
        }

        [Fact]
        public void AnotherLanguageShowsItsTextsAndTheDefaultLanguagesWhereItHasNone()
        {
            var language = DependencyManager.Resolve<ILanguageContext>();
            DependencyManager.Resolve<IDBLanguageManager>().UpdateLanguages(new List<Garvifen.BusinessObjects.Service.ServicePageLangParam>
            {
                new Garvifen.BusinessObjects.Service.ServicePageLangParam(1, 2185, null, null, "Оплата"),
                new Garvifen.BusinessObjects.Service.ServicePageLangParam(3, 2185, null, null, "Payment"),
                new Garvifen.BusinessObjects.Service.ServicePageLangParam(1, 2231, null, null, "Купюри"),
                new Garvifen.BusinessObjects.Service.ServicePageLangParam(3, 2231, null, "Receipt", "Bills on the receipt")
            });
            language.Reload();
            try
            {
                Assert.True(language.ChangeLanguage("EN-us"));
                Assert.Equal("en-US", language.Culture.Name);
                Assert.Equal("Payment", language.Translate(2185));
                Assert.Equal("Купюри", language.Translate(2231));
                Assert.Equal("Bills on the receipt", language.Translate(2231, "Receipt", "-"));
                Assert.Equal("default", language.TranslateWithDefault(4040, "default"));
                Assert.Equal("4040", language.Translate(4040));
                Assert.Equal("Payment", language.Translate("2185", "-"));
                Assert.Equal("tel_number", language.Translate("tel_number", "tel_number"));

                Assert.False(language.ChangeLanguage("de-DE"));
                Assert.Equal("en-US", language.Culture.Name);
            }
            finally
            {
                language.ChangeLanguage("uk-UA");
            }
        }

        [Fact]
        public void ABannersCommandStoresTheAdsAndDownloadsTheirMediaCheckedByMd5()
        {
            var content = Encoding.UTF8.GetBytes("banner " + Guid.NewGuid());
            var md5 = ServerData.Md5(content);
            var adId = 900000 + new Random().Next(10000);
            var served = NetworkTests.TempFolder();
            File.WriteAllBytes(Path.Combine(Directory.CreateDirectory(Path.Combine(served, "ads")).FullName, "banner.png"), content);
            using (var media = new HttpServer(served))
            {
                Multimedia.MediaFolder = NetworkTests.TempFolder();
                var ad = _remote.PutAnswer("GetAd/" + adId, "{\"AdId\": " + adId + ", \"IsActive\": true, \"Data\": [{\"AdDataId\": 1, \"AdActionType\": 1, \"AdId\": " + adId +
                    ", \"Image\": {\"MultimediaId\": 5, \"FtpUrl\": \"" + media.Url + "\", \"MultimediaCatalog\": \"ads\", \"MultimediaName\": \"banner.png\", \"MultimediaMd5\": \"" + md5 + "\"}}]}");
                try
                {
                    var status = _remote.StatusOf(_remote.PutCommand("DownloadBanners", "[{\"AdId\": " + adId + "}]"));

                    Assert.True((bool)status["ExecutedSuccess"]);
                    Assert.StartsWith("Успешно загружено 1 файлов", (string)status["ErrorMessage"]);
                    Assert.Equal(content, File.ReadAllBytes(Path.Combine(Multimedia.MediaFolder, "ads", "banner.png")));
                    Assert.Equal($"md5{Environment.NewLine}{md5}{Environment.NewLine}", PaymentsTests.Select($"SELECT json_extract(data, '$.Data[0].Image.MultimediaMd5') AS md5 FROM terminal_ads WHERE ad_id = {adId} AND is_active = 1"));
                }
                finally
                {
                    ad.Dispose();
                }
            }
        }

        [Fact]
        public void AMediaDownloadThatFailsFailsTheBannersCommandAndTheAdIsStoredAnyway()
        {
            var adId = 910000 + new Random().Next(10000);
            Multimedia.MediaFolder = NetworkTests.TempFolder();
            var noServer = $"http://127.0.0.1:{NetworkTests.FreePort()}/";
            var ad = _remote.PutAnswer("GetAd/" + adId, "{\"AdId\": " + adId + ", \"IsActive\": true, \"Data\": [{\"AdDataId\": 2, \"AdActionType\": 1, \"AdId\": " + adId +
                ", \"Image\": {\"MultimediaId\": 6, \"FtpUrl\": \"" + noServer + "\", \"MultimediaCatalog\": \"ads\", \"MultimediaName\": \"banner.png\", \"MultimediaMd5\": \"" + new string('0', 32) + "\"}}]}");
            try
            {
                var status = _remote.StatusOf(_remote.PutCommand("DownloadBanners", "[{\"AdId\": " + adId + "}]"));

                Assert.False((bool)status["ExecutedSuccess"]);
                Assert.Contains(noServer + "ads/banner.png", (string)status["ErrorMessage"]);
                Assert.Equal($"is_active{Environment.NewLine}1{Environment.NewLine}", PaymentsTests.Select($"SELECT is_active FROM terminal_ads WHERE ad_id = {adId}"));
            }
            finally
            {
                ad.Dispose();
            }
        }

        [Fact]
        public void TheMediaCheckDownloadsMissingAndDamagedFilesAgainAndLeavesGoodOnes()
        {
            var content = Encoding.UTF8.GetBytes("logo " + Guid.NewGuid());
            var md5 = ServerData.Md5(content);
            var old = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            var served = NetworkTests.TempFolder();
            using (var media = new HttpServer(served))
            {
                Multimedia.MediaFolder = NetworkTests.TempFolder();
                var files = new[] { "good", "damaged", "missing" }.Select((name, i) => new Multimedia
                {
                    MultimediaId = 920000 + i, MultimediaCatalog = "check", MultimediaName = name + Guid.NewGuid().ToString("N") + ".png", MultimediaMd5 = md5, FtpUrl = media.Url
                }).ToList();
                Directory.CreateDirectory(Path.Combine(served, "check"));
                files.ForEach(o => File.WriteAllBytes(Path.Combine(served, "check", o.MultimediaName), content));
                DependencyManager.Resolve<IDBMultimediaManager>().UpdateMultimedia(files);
                Directory.CreateDirectory(Path.Combine(Multimedia.MediaFolder, "check"));
                File.WriteAllBytes(files[0].LocalPath, content);
                File.SetLastWriteTimeUtc(files[0].LocalPath, old);
                File.WriteAllText(files[1].LocalPath, "damaged");

                DependencyManager.Resolve<IRemoteController>().DownloadVerificationMultimedia();

                Assert.All(files, o => Assert.Equal(content, File.ReadAllBytes(o.LocalPath)));
                Assert.Equal(old, File.GetLastWriteTimeUtc(files[0].LocalPath));
            }
        }

        [Fact]
        public void ReRegistrationImportsTheNewCertificateRecreatesTheDatabaseMakesSignKeysAndRestarts()
        {
            var csr = CertificateSigningRequestHelper.GenerateCSR(14551);
            var pfx = TerminalServer.CertificateIssuer.Issue(new CertificateGenerationArgs { KioskID = 14551, CsrPem = csr.CsrPem });
            Certificates.ImportFromPFX(pfx.AddPrivateKeyToCertificate("14551", csr), "14551");
            var kioskData = DependencyManager.Resolve<IDBKioskData>();
            kioskData.UpdateKioskProperty("ReRegistrationMarker", "1");
            try
            {
                using (new ModulesTests.DependencyServer())
                {
                    var id = _remote.PutCommand("GenerateCertificate", "user_id=5;kiosk_id=14552");
                    Assert.True((bool)_remote.StatusOf(id)["ExecutedSuccess"]);
                }

                Assert.True(RemoteControllerTests.WaitFor(() => RemoteControllerTests.Reached(ExitReason.ReRegister, true)));
                var sent = _remote.Received("GenerateCertificate").Last()["args"];
                Assert.Equal(14552, (int)sent["KioskID"]);
                Assert.Equal(5, (int)sent["UserID"]);

                var store = new X509Store("Garvifen", StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                var certificate = store.Certificates.Cast<X509Certificate2>().Single();
                store.Close();
                Assert.Equal(14552, Certificates.GetTerminalID(certificate.Subject));

                // The database could not be encrypted here (see README), so it was made anew.
                Assert.Null(kioskData.GetKioskProperty("ReRegistrationMarker"));
                var keys = DependencyManager.Resolve<IExecuteQuery>().ExecuteSelectQuery("SELECT cert_type, cert_thumbprint, length(private_key) FROM payment_sign_certificates")
                    .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(2, keys.Length);
                Assert.Equal("1\t" + certificate.Thumbprint + "\t" + (2048 / 4 + 2) / 3 * 4, keys[1]);
            }
            finally
            {
                Certificates.DeleteTerminalCertificate();
            }
        }
    }
}
