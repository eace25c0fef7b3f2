/*
 * Builds PKCS#10 certificate requests with BouncyCastle, converts them to and from PEM, merges a
 * returned PKCS#12 with the request's private key, and signs requests as a small certificate
 * authority. GenerateCSR makes a fresh RSA key pair and keeps it in the CSR object. That same
 * object is later passed to AddPrivateKeyToCertificate, which needs its private key and subject to
 * find the issued certificate and write a new PFX. CertificateAuthority verifies each request's
 * signature before issuing a one-year certificate signed with its own key.
 */
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Prng;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using System;
using System.Linq;
using System.Text;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Asn1;
using System.IO;

namespace Garvifen.Terminal.Modules.CertificateSigningRequest
{
    public static class CertificateSigningRequestHelper
    {
        public static CSR GenerateCSR(int kioskId, int keySize = 2048)
        {
            // The CN is Terminal№ plus the ID, which Certificates.GetTerminalID upper-cases and
            // parses back: kiosk 42 gives Terminal№42 and then ID 42. By position, UA is passed as
            // the country and KIEV as the state.
            return GenerateCSR(string.Format("Terminal№{0}", kioskId), 
                               "Garvifen Inc.", 
                               "UA", 
                                "KIEV",
                                keySize
                                );
        }

        public static CSR GenerateCSR(string cn, string organization, string country, string state, int keySize = 2048)
        {
           
            // 1. Генерація пари ключів (2048 бітів RSA)
            var keyGen = new RsaKeyPairGenerator();
            // A fresh SecureRandom seeds the generator. keySize is in bits, 2048 by default.
            keyGen.Init(new KeyGenerationParameters(new SecureRandom(), keySize));
            AsymmetricCipherKeyPair keyPair = keyGen.GenerateKeyPair();

            // 2. Формуємо X500Name для запиту
            var subject = new X509Name($"CN={cn},O={organization},ST={state},C={country}");

            // 3. Створюємо CSR (PKCS#10)
            var csr = GenerateCSR(keyPair, subject);             


            // The private key exists only in KeyPair, so the caller must keep this object until
            // AddPrivateKeyToCertificate merges the signed certificate. The subject was built by
            // string interpolation, so a comma or equals sign inside any value changes its
            // attributes.
            return new CSR()
            {
                x509Name = subject,
                pkcs10CertificationRequest = csr,
                KeyPair = keyPair,
                CsrPem = csr.GetPem()
            };
        }


        public static Pkcs10CertificationRequest GenerateCSR(AsymmetricCipherKeyPair keyPair, X509Name subject)
        {             
           // The request is signed with its own private key using SHA-256 with RSA; null means no
           // extra attributes.
           return new Pkcs10CertificationRequest("SHA256withRSA", subject, keyPair.Public, null, keyPair.Private);                         
        }

        // Перетворіть CSR у PEM-формат
        public static string GetPem(this Pkcs10CertificationRequest csr)
        {
            byte[] csrEncoded = csr.GetEncoded();
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("-----BEGIN CERTIFICATE REQUEST-----");
            // InsertLineBreaks wraps the Base64 every 76 characters; ParsePemToCsr strips the
            // markers and line breaks to reverse this.
            sb.AppendLine(Convert.ToBase64String(csrEncoded, Base64FormattingOptions.InsertLineBreaks));
            sb.AppendLine("-----END CERTIFICATE REQUEST-----");
            return sb.ToString();
        }

        public static Pkcs10CertificationRequest ParsePemToCsr(this string pem)
        {            
           // Only the two markers and the CR and LF characters are removed, so any other header
           // text ends up in FromBase64String.
           return new Pkcs10CertificationRequest( 
               Convert.FromBase64String(pem
                    .Replace("-----BEGIN CERTIFICATE REQUEST-----","")
                    .Replace("-----END CERTIFICATE REQUEST-----","")
                    .Replace("\r","")
                    .Replace("\n","")));
        }

        /// <summary>
        /// Add private key to cer to create pfx
        /// </summary>
        public static byte[] AddPrivateKeyToCertificate(this byte[] rawData, string password, CSR csr )
        {
            var storeCert = new Pkcs12Store();
            using (var stream = new MemoryStream(rawData))
            {
                // rawData must be a PKCS#12 that opens with password.
                storeCert.Load(stream, password.ToCharArray());
            }

            var builder = new Pkcs12StoreBuilder();
            // The output store uses DER encoding.
            builder.SetUseDerEncoding(true);
            Pkcs12Store store = builder.Build();
            var certEntry      = storeCert.GetCertificate("Root");
            // The CA certificate is looked up under the alias Root and the issued one under the
            // subject's string form, so the incoming store must use exactly these aliases.
            var certTmpEntry   = storeCert.GetCertificate(csr.x509Name.ToString());
            var keyEntry       = new AsymmetricKeyEntry(csr.KeyPair.Private);

            // The chain is written leaf first, then root, under the alias subject string plus
            // _key.
            store.SetKeyEntry(csr.x509Name.ToString() + "_key", keyEntry, new[] { certTmpEntry, certEntry});

            using (var memoryStream = new MemoryStream())
            {
                // Збереження в PKCS#12 з обмеженнями для Windows
                store.Save(memoryStream, password.ToCharArray(), new SecureRandom());                
                // The output is protected with the same password as the input.
                return memoryStream.ToArray(); // Повертаємо як масив байтів
            }
        }



    }

    public class CertificateAuthority
    {
        private readonly AsymmetricCipherKeyPair _caKeyPair;
        private readonly X509Name _issuerName;

        public CertificateAuthority(AsymmetricCipherKeyPair caKeyPair, string issuerName)
        {
            _caKeyPair = caKeyPair;
            // Only a CN is set, so every issued certificate names an issuer that consists of just
            // this common name.
            _issuerName = new X509Name("CN=" + issuerName);
        }

        public X509Certificate IssueCertificate(Pkcs10CertificationRequest csr)
        {
            // Перевіряємо підпис CSR
            if (!csr.Verify())
                throw new Exception("Підпис запиту недійсний");

            // Створюємо сертифікат
            var certGen = new X509V3CertificateGenerator();
            // The serial is a random 120-bit probable prime, so it is always positive and
            // non-zero.
            certGen.SetSerialNumber(BigInteger.ProbablePrime(120, new SecureRandom()));
            certGen.SetIssuerDN(_issuerName);                   // Видавець — наш центр
            certGen.SetSubjectDN(csr.GetCertificationRequestInfo().Subject);  // Суб'єкт — із CSR
            certGen.SetNotBefore(DateTime.UtcNow);
            // The certificate is valid for one year in UTC from the moment of issue; no extensions
            // are added.
            certGen.SetNotAfter(DateTime.UtcNow.AddYears(1));   // Сертифікат діє 1 рік
            certGen.SetPublicKey(csr.GetPublicKey());           // Публічний ключ із CSR

            // Підписуємо сертифікат приватним ключем CA
            var signatureFactory = new Asn1SignatureFactory("SHA256WithRSA", _caKeyPair.Private);
            // Signed with the CA's private key; the key from the CSR is only placed into the
            // certificate.
            return certGen.Generate(signatureFactory);
        }

        // Метод для обробки CSR у форматі PEM
        public X509Certificate IssueCertificateFromPem(string pem)
        {
            // Uses the same parsing as the ParsePemToCsr extension method.
            var csr = ParsePemToCsr(pem);
            return IssueCertificate(csr);
        }

        // Парсинг PEM-CSR у об'єкт Pkcs10CertificationRequest
        private Pkcs10CertificationRequest ParsePemToCsr(string pem)
        {
            return new Pkcs10CertificationRequest(
                Convert.FromBase64String(pem
                    .Replace("-----BEGIN CERTIFICATE REQUEST-----", "")
                    .Replace("-----END CERTIFICATE REQUEST-----", "")
                    .Replace("\r", "")
                    .Replace("\n", "")));
        }
    }


    /// <summary>
    /// Bundles the output of GenerateCSR. KeyPair includes the private key.
    /// </summary>
    public class CSR
    {
        public CSR() { }
        
        public Pkcs10CertificationRequest pkcs10CertificationRequest { get; set; }
        
        public string CsrPem { get; set; }
        public X509Name x509Name { get; set; }

        public AsymmetricCipherKeyPair KeyPair { get; set; }
        
    }


}
