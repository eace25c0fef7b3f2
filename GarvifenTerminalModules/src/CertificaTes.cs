/*
 * Manages the terminal's identity certificate and the encryption built on it. ImportFromPFX splits
 * a PFX into the private-key certificate, kept in a custom CurrentUser store, plus self-signed
 * roots and intermediates. It then passes the result to OnTerminalCertificateChanged, which caches
 * it, recomputes the terminal ID and raises TerminalCertificateChanged. GetTerminalCertificate and
 * Current return the cached certificate or load it from the store or from a PFX file on the system
 * drive root; TerminalID, HasCertificate, CertiBillAcceptorSerialNumber and HddSerialNumber only
 * read that cache, so a loader must run first. The RSA, AES and DSTU 7624 helpers default to
 * Current and take their symmetric keys from the first 32 bytes of its public key material.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;

using Garvifen.Terminal.Modules.Events;
using CipherWrapperNET;

namespace Garvifen.Terminal.Modules
{
    /// <summary>
    /// Exposes only static members, so all state lives in the static fields below and is shared
    /// across the process.
    /// </summary>
    public abstract class Certificates
    {

   #region Kernel32
        private const uint CRYPT_EXPORTABLE = 0x00000001;
        private const uint CRYPT_USER_PROTECTED = 0x00000002;
        private const uint CRYPT_MACHINE_KEYSET = 0x00000020;
        private const uint CRYPT_USER_KEYSET = 0x00001000;
#endregion

        // Створення Event для оповіїі про зміну сертифіката
        public static event EventHandler<TerminalCertificateChangedEventArgs> TerminalCertificateChanged;

        /// <summary>
        /// Number of leading bytes taken from the certificate's key material to form a symmetric
        /// key; 32 bytes make AES run as AES-256 and give the DSTU 7624 wrapper a 256-bit key.
        /// </summary>
        private const int          DSTU7624KEY_LENGTH = 32;

        /// <summary>
        /// Cached terminal ID for the cached certificate; -1 means not computed yet or not a
        /// terminal certificate, and HasCertificate treats -1 as no terminal.
        /// </summary>
        private static int TerminalId = -1;
        /// <summary>
        /// Name of the custom CurrentUser store for the terminal certificate; import clears it
        /// before adding, so it normally holds one entry, which GetTerminalCertificate expects.
        /// </summary>
        private const string storeName = "Garvifen";
        /// <summary>
        /// Cached current terminal certificate, set by the loaders and by
        /// OnTerminalCertificateChanged and read by the ID and serial-number accessors.
        /// </summary>
        private static X509Certificate2 certificate = null;



        public static X509Certificate2 ImportFromPFX(byte[] rawData, String password)
        {
            X509Certificate2 termeralCert = null;

            // The framework's PFX import in place of crypt32's PFXImportCertStore (absent under Mono).
            X509Certificate2Collection importedCerts = new X509Certificate2Collection();
            // UserKeySet places the private keys in the user key store and PersistKeySet keeps
            // them there after the collection is gone, so the certificate added to the store below
            // can still use its private key later.
            importedCerts.Import(rawData, password, X509KeyStorageFlags.UserKeySet | X509KeyStorageFlags.PersistKeySet);
            X509Store caCertStore        = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            X509Store intermediateStore  = new X509Store(StoreName.CertificateAuthority, StoreLocation.CurrentUser);
            X509Store termeralStore      = new X509Store(storeName, StoreLocation.CurrentUser);

            caCertStore.Open(OpenFlags.ReadWrite);
            intermediateStore.Open(OpenFlags.ReadWrite);
            termeralStore.Open(OpenFlags.ReadWrite);

            // Each certificate with a private key empties the terminal store and takes its place,
            // so when several carry keys the last one wins; keyless ones go to Root when subject
            // and issuer match byte for byte, otherwise to CertificateAuthority.
            foreach (X509Certificate2 cert in importedCerts)
            {
                // Шукаємо термінальйсний сертифікат по наявності PrivateKey
                if (cert.HasPrivateKey)
                {
                    // A copy: under Mono, Certificates is the store's own list, which RemoveRange changes while walking it.
                    termeralStore.RemoveRange(new X509Certificate2Collection(termeralStore.Certificates));
                    termeralStore.Add(cert);
                    termeralCert = cert;
                }
                else
                {
                    // Only a self-signed certificate is a root authority; the others are intermediates.
                    (cert.SubjectName.RawData.SequenceEqual(cert.IssuerName.RawData) ? caCertStore : intermediateStore).Add(cert);
                }
            }

            caCertStore.Close();
            intermediateStore.Close();
            termeralStore.Close();
            
            
            // termeralCert stays null when no PFX entry has a private key; the cache is then set
            // to null and the event still fires with null, while the terminal store keeps its old
            // contents.
            OnTerminalCertificateChanged(termeralCert);
            return termeralCert;
        }

        /// <summary>
        /// Видаляєм терміналаьний сертифікат
        /// </summary>
        public static void DeleteTerminalCertificate()
        {

            // Only the store is emptied: the certificate and TerminalId caches are left as they
            // are and no event is raised, so Current and TerminalID keep their values.
            X509Store termeralStore = new X509Store(storeName, StoreLocation.CurrentUser);
            termeralStore.Open(OpenFlags.ReadWrite);
            // A copy: under Mono, Certificates is the store's own list, which RemoveRange changes while walking it.
            termeralStore.RemoveRange(new X509Certificate2Collection(termeralStore.Certificates));
            termeralStore.Close();
        }

        /// <summary>
        /// Recomputes TerminalId from the cached certificate; callers reset TerminalId to -1 first
        /// so the cache check in GetTerminalID(string) is skipped.
        /// </summary>
        private static void GetProperties()
        {
            TerminalId = Certificates.GetTerminalID();
        }

        public static X509Certificate2 GetTerminalCertificate(string dirName, SecureString password)
        {
            // Loads straight from a PFX path with MachineKeySet and replaces the cache without
            // touching any store or raising TerminalCertificateChanged.
            certificate = new X509Certificate2(dirName, password, X509KeyStorageFlags.MachineKeySet);
            TerminalId = -1;
            GetProperties();
            return certificate;
        }

        public static X509Certificate2 Current
        {
            get { return GetTerminalCertificate(); }
        }

        public static X509Certificate2 GetTerminalCertificate()
        {
            
            // A cached certificate is returned whatever its source; the store is consulted only
            // while the cache is null, so Current reopens the store on each call until something
            // is cached.
            if (certificate != null)
            {
                return certificate;
            }

            X509Store termeralStore = new X509Store(storeName, StoreLocation.CurrentUser);
            termeralStore.Open(OpenFlags.ReadOnly);

            // Exactly one stored certificate is taken as the terminal certificate; zero or several
            // fall through to the PFX file.
            if (termeralStore.Certificates.Count == 1)
            {
                certificate = termeralStore.Certificates[0];
            }
            else
            {
                // The path starts at the root of the system directory, e.g. C:\Windows\system32
                // gives C:\Dispatcher\Certificate\14551.pfx; when SystemDirectory is empty the
                // directory separator is used, so the root becomes / followed by the same
                // backslashed tail.
                string filePath = Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.DirectorySeparatorChar.ToString() : Environment.SystemDirectory) + @"Dispatcher\Certificate\14551.pfx";
                if (File.Exists(filePath))
                {
                    // ImportFromPFX also fills the custom store, sets the cache and raises
                    // TerminalCertificateChanged, so a later call with an empty cache finds the
                    // certificate in the store.
                    certificate = Certificates.ImportFromPFX(Certificates.FileToByteArray(filePath), "<PFX_PASSWORD>");
                }
            }

            termeralStore.Close();
            // When the lookup leaves certificate null, GetProperties sets TerminalId to -1.
            GetProperties();
            return certificate;
        }

        /// <summary>
        /// Reads only the cached certificate and loads nothing, so it stays -1 until Current, a
        /// GetTerminalCertificate overload or an import has run.
        /// </summary>
        public static int TerminalID
        {
            get
            {
                return Certificates.GetTerminalID();
            }
        }

        public static bool HasCertificate
        {
            get
            {
                // True when the cached certificate's CN carries the terminal prefix; like
                // TerminalID it does not load the certificate.
                return TerminalID != -1;               
            }
        }

        /// <summary>
        /// Функція отримання ID терміналу
        /// </summary>
        public static int GetTerminalID(X509Certificate2 cert = null)
        {

            // An explicit certificate takes priority over the cache; with neither, -1 is returned.
            if (cert != null)
            {
                return GetTerminalID(cert.Subject);
            }
            else if (certificate != null)
            {
                return GetTerminalID(certificate.Subject);
            }
            return -1;
        }

        /// <summary>
        /// Функція отримання ID терміналу з поля Subject сертифікату
        /// </summary>
        /// <param name="subject">Поільне Subject</param>
        public static int GetTerminalID(string subject)
        {
            // Якщо уже створений для цього сертифіката то повертаємо його
            if (TerminalId != -1 && certificate != null && subject == certificate.Subject)
            {
                // The cache is used only for the cached certificate's own Subject; any other
                // subject is parsed afresh and does not update TerminalId.
                return TerminalId;
            }

            string parameter = "CN";
            if (string.IsNullOrEmpty(subject))
            {
                return -1;
            }

            string data = GetParameter(subject, parameter);
            if (data == null)
            {
                return -1;
            }

            // Термінальний сертифікат
            if (!data.StartsWith("TERMINAL№"))
            {
                return -1;
            }

            // GetParameter uppercases the value, so lowercase prefixes match too; TERMINAL№ is
            // nine characters, so Remove(0, 9) leaves the number, e.g. CN=TERMINAL№123 gives 123,
            // and a non-numeric tail makes Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(data.Remove(0, 9));
        }

        /// <summary>
        /// Функція отримання серійного номера Акцептору валідатора купюр з поле Subject сертифікату
        /// </summary>
        public static string CertiBillAcceptorSerialNumber
        {
            get
            {
                string subject = string.Empty;
                if (certificate != null)
                {
                    subject = certificate.Subject;
                }

                if (string.IsNullOrEmpty(subject))
                {
                    return null;
                }

                return Certificates.GetParameter(subject, "I");
            }
        }

        /// <summary>
        /// Функція отримання серійного номера HDD з поле Subject сертифікату
        /// </summary>
        public static string HddSerialNumber
        {
            get
            {
                string subject = string.Empty;
                if (certificate != null)
                {
                    subject = certificate.Subject;
                }

                if (string.IsNullOrEmpty(subject))
                {
                    return null;
                }

                // Value of attribute G in the cached certificate's subject, uppercased; null when
                // there is no cached certificate or no such attribute.
                return Certificates.GetParameter(subject, "G");
            }
        }



        /// <summary>
        /// Отримання параметру з поля Subject сертифікату
        /// </summary>
        public static string GetParameter(string subject, string nameParameter)
        {
            if (subject != null)
            {
                // A plain split on commas and equals signs: an attribute whose value contains ','
                // or '=' breaks into pieces and is skipped, since only pieces with exactly two
                // parts count.
                string[] splitSubject = subject.Split(',');
                foreach (string item in splitSubject)
                {
                    string[] strinProperty = item.Split('=');
                    if (strinProperty.Length == 2)
                    {
                        // Keys are trimmed and uppercased but nameParameter is compared as given,
                        // so it must be passed in upper case; e.g. 'CN=Terminal№7, O=Shop' with
                        // 'CN' returns 'TERMINAL№7', the first match found.
                        string key = strinProperty[0].Trim().ToUpperInvariant();
                        string value = strinProperty[1].Trim().ToUpperInvariant();
                        if (key == nameParameter)
                        {
                            return value;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Перевірка чи сертифікат добавлений в список TrustedPublishers, якщо ні - добавляємо
        /// </summary>
        public static void CheckCodeSigningCertificate()
        {
            // Builds the certificate from resource bytes on each call and adds it to CurrentUser
            // TrustedPublisher only when no certificate there has the same serial number;
            // validOnly false lets expired or untrusted matches count too.
            X509Certificate2 findCert = new X509Certificate2(Resource.GarvifenCodeSigningV9);
            X509Store signStore = new X509Store(StoreName.TrustedPublisher, StoreLocation.CurrentUser);
            signStore.Open(OpenFlags.ReadWrite);
            // Шукаємо серед сертифікатів такий самий як з ресурсів, якщо нема - добавляємо
            if (signStore.Certificates.Find(X509FindType.FindBySerialNumber, findCert.SerialNumber, false).Count == 0)
            {
                signStore.Add(findCert);
            }

            signStore.Close();
        }

        /// <summary>
        /// Функція перетворення з файлу в масісв байт
        /// </summary>
        private static byte[] FileToByteArray(string fileName)
        {
            byte[] dataCmbProgram = null;
            try
            {
                // Open file for reading
                FileStream outFile = new FileStream(fileName, FileMode.Open, System.IO.FileAccess.Read);
                BinaryReader binReader = new BinaryReader(outFile);
                long numBytes = new FileInfo(fileName).Length;
                // Reads the whole file in one call, sized from FileInfo.Length.
                dataCmbProgram = binReader.ReadBytes((int)numBytes);
                outFile.Close();
                outFile.Dispose();
                binReader.Close();
            }

            catch (Exception e1)
            {
                // Error 
                System.Console.WriteLine("Exception caught in process: {0}", e1.ToString());
            }
            // Null comes back when opening or reading fails, after the exception is printed to the
            // console.
            return dataCmbProgram;
        }

        #region RSA Шифрування

        /// <summary>
        /// Public Key encripted
        /// </summary>
        public static byte[] EncryptData(byte[] data, X509Certificate2 cert = null)
        {
            // With no certificate argument Current is used, which may load the certificate from
            // the store or the PFX file first.
            cert = cert ?? Current;
            // false selects PKCS#1 v1.5 padding, which limits input to the modulus size minus 11
            // bytes, e.g. 245 bytes for a 2048-bit key; the cast requires the key object to be an
            // RSACryptoServiceProvider.
            return ((RSACryptoServiceProvider)cert.PublicKey.Key).Encrypt(data, false);
        }
        public static byte[] EncryptAesData(byte[] data, X509Certificate2 cert = null)
        {
            cert = cert ?? Current;
            // The AES key is the first 32 bytes of the certificate's encoded public key, so
            // DecryptAesData must be given a certificate with the same public key.
            return EncryptAes(data, cert.GetPublicKey().Take(DSTU7624KEY_LENGTH).ToArray());
        }

        public static string EncryptBase64(string message, X509Certificate2 cert = null)
        {
            // message must be Base64 of the plaintext bytes, not plain text;
            // Convert.FromBase64String throws FormatException otherwise.
            return Convert.ToBase64String(EncryptData(Convert.FromBase64String(message), cert));
        }

        public static string EncryptAesBase64(string message, X509Certificate2 cert = null)
        {
            return Convert.ToBase64String(EncryptAesData(Convert.FromBase64String(message), cert));
        }

        public static string DecryptBase64(string message, X509Certificate2 cert = null)
        {
            // The decrypted bytes are re-encoded as Base64 rather than turned into text, so
            // callers decode them themselves.
            return Convert.ToBase64String(DecryptData(Convert.FromBase64String(message), cert));
        }

        public static string DecryptAesBase64(string message, X509Certificate2 cert = null)
        {
            return Convert.ToBase64String(DecryptAesData(Convert.FromBase64String(message), cert));                                                            
        }

        /// <summary>
        /// Private Key decripted
        /// </summary>
        public static byte[] DecryptData(byte[] data, X509Certificate2 cert = null)
        {
            cert = cert ?? Current;
            if (cert.HasPrivateKey)
            {
                return ((RSACryptoServiceProvider)cert.PrivateKey).Decrypt(data, false);
            }
            // A certificate without a private key gives an empty array instead of an exception,
            // which the Base64 wrapper turns into an empty string.
            return new byte[] { };
        }
        #endregion



        #region AES Шифрування

        /// <summary>
        /// 16-byte IV shared by EncryptAes and DecryptAes; both must use the same value for CBC
        /// decryption to recover the first block.
        /// </summary>
        private static Byte[] Iv = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };
        /// <summary>
        /// AES Шифрування
        /// </summary>
        public static byte[] EncryptAes(byte[] data, byte[] key)
        {
            byte[] encrypted;

            using (AesCryptoServiceProvider aesAlg = new AesCryptoServiceProvider())
            {
                // The default CBC mode with PKCS7 padding applies, so output grows to the next
                // 16-byte multiple: 20 input bytes give 32, and 16 also give 32 because a full
                // padding block is added.
                aesAlg.Key = key;
                aesAlg.IV = Iv;

                // Create an encryptor to perform the stream transform.
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for encryption.
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        csEncrypt.Write(data, 0, data.Length);
                        // FlushFinalBlock writes the padded last block into the memory stream
                        // before ToArray reads it; without it that block would be missing.
                        csEncrypt.FlushFinalBlock();
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            // Return the encrypted bytes from the memory stream.
            return encrypted;
        }

        public static byte[] DecryptAes(byte[] encryptedData, byte[] key)
        {
            byte[] decrypted;

            using (AesCryptoServiceProvider aesAlg = new AesCryptoServiceProvider())
            {
                aesAlg.Key = key;
                aesAlg.IV = Iv;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msDecrypt = new MemoryStream(encryptedData))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (MemoryStream msTemp = new MemoryStream())
                        {
                            byte[] buffer = new byte[1024]; // Буфер для читання
                            int bytesRead;
                            // Reads in 1024-byte chunks until Read returns 0; padding is removed
                            // on the final block, where a wrong key or damaged data usually throws
                            // CryptographicException.
                            while ((bytesRead = csDecrypt.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                msTemp.Write(buffer, 0, bytesRead);
                            }
                            decrypted = msTemp.ToArray();
                        }
                    }
                }
            }
            // Return the decrypted bytes from the memory stream.
            return decrypted;
        }


        public static byte[] DecryptAesData(byte[] data, X509Certificate2 cert = null)
        {
            cert = cert ?? Current;
            // Derives the same 32-byte key as EncryptAesData, so data decrypts only with a
            // certificate holding the same public key it was encrypted with.
            return DecryptAes(data, cert.GetPublicKey().Take(DSTU7624KEY_LENGTH).ToArray());
        }
        #endregion


        #region CipherWrapper
        public static bool EncryptDSTU7624(byte[] key, byte[] data, out byte[] encData)
        {
            // Returns true only when the wrapper reports eOK; encData holds whatever the wrapper
            // wrote, so it is meaningful only on true.
            if (CipherWrapper.Dstu7624256Encrypt(key, data, out encData) == (int)CipherWrapper.ParSECErrors.eOK)
                return true;
            else
                return false;
        }

        public static bool DecryptDSTU7624(byte[] key, byte[] encData, out byte[] data)
        {
            if (CipherWrapper.Dstu7624256Decrypt(key, encData, out data) == (int)CipherWrapper.ParSECErrors.eOK)
                return true;
            else
                return false;
        }

        public static bool EncryptDSTU7624(byte[] data, out byte[] encData, X509Certificate2 cert = null)
        {
            // Like the key overload, but the key comes from the certificate's RSA modulus through
            // GetKeyFromCert, not from the encoded public key used by the AES helpers, so the two
            // schemes derive different keys from one certificate.
            if (CipherWrapper.Dstu7624256Encrypt(GetKeyFromCert(cert), data, out encData) == (int)CipherWrapper.ParSECErrors.eOK)
                return true;
            else
                return false;
        }

        public static bool DecryptDSTU7624(byte[] encData, out byte[] data, X509Certificate2 cert = null)
        {
            if (CipherWrapper.Dstu7624256Decrypt(GetKeyFromCert(cert), encData, out data) == (int)CipherWrapper.ParSECErrors.eOK)
                return true;
            else
                return false;
        }

        private static byte[] GetKeyFromCert(X509Certificate2 cert = null)
        {
            cert = cert ?? Current;
            // Takes the first 32 bytes of the modulus, e.g. 32 of the 256 bytes of a 2048-bit
            // modulus; the as-cast yields null for a non-RSA key, which then throws
            // NullReferenceException.
            return (cert.PublicKey.Key as RSA).ExportParameters(false).Modulus.Take(DSTU7624KEY_LENGTH).ToArray();
        }


        #endregion


        private static void OnTerminalCertificateChanged(X509Certificate2 cert)
        {
            // The cache and ID are updated before the event is raised, so handlers reading Current
            // or TerminalID see the new certificate; the sender is null because the event is
            // static.
            certificate = cert;
            TerminalId = -1;
            GetProperties();
            TerminalCertificateChanged?.Invoke(null, new TerminalCertificateChangedEventArgs(cert));
        }


    }
}
