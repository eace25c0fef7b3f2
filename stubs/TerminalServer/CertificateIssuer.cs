// Stand-in for the terminal server's certificate authority (GenerateCertificate): issues the
// kiosk's certificate for the CSR it sends, with the project's own CertificateAuthority (GarvifenTerminalModules),
// signed by a CA key the stand-in makes on its first issue and keeps in memory. The answer is
// a PKCS#12 (password: the kiosk id) holding the CA certificate as "Root" and the kiosk's
// certificate under its subject name, the two entries the kiosk reads
// (CertificateSigningRequestHelper.AddPrivateKeyToCertificate).
using System;
using System.IO;
using Garvifen.BusinessObjects.Certificates;
using Garvifen.Terminal.Modules.CertificateSigningRequest;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace TerminalServer
{
    public static class CertificateIssuer
    {
        private const string CaName = "Terminal server stand-in CA";
        private static readonly Lazy<Tuple<CertificateAuthority, X509Certificate>> Ca = new Lazy<Tuple<CertificateAuthority, X509Certificate>>(CreateCa);

        private static Tuple<CertificateAuthority, X509Certificate> CreateCa()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair keys = generator.GenerateKeyPair();
            var authority = new CertificateAuthority(keys, CaName);
            var root = authority.IssueCertificate(CertificateSigningRequestHelper.GenerateCSR(keys, new X509Name("CN=" + CaName)));
            return Tuple.Create(authority, root);
        }

        public static byte[] Issue(CertificateGenerationArgs args)
        {
            var request = args.CsrPem.ParsePemToCsr();
            var certificate = Ca.Value.Item1.IssueCertificate(request);
            var store = new Pkcs12StoreBuilder().Build();
            store.SetCertificateEntry("Root", new X509CertificateEntry(Ca.Value.Item2));
            store.SetCertificateEntry(request.GetCertificationRequestInfo().Subject.ToString(), new X509CertificateEntry(certificate));
            using (var stream = new MemoryStream())
            {
                store.Save(stream, args.KioskID.ToString().ToCharArray(), new SecureRandom());
                Console.WriteLine($"{DateTime.Now:HH:mm:ss} GenerateCertificate: issued {certificate.SubjectDN} ({certificate.SerialNumber})");
                return stream.ToArray();
            }
        }
    }
}
