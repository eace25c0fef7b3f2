using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using CipherWrapperNET;
using Garvifen.BusinessObjects.Certificates;
using Garvifen.BusinessObjects.Payments;
using Interfaces.Certificates;
using Interfaces.DB;
using log4net;
using SettingsConfig;
using Utilities;

namespace Kiosk.Crypto
{
    /// <summary>
    /// The key pairs that sign the kiosk's payments. A pair is made by the cipher library
    /// (CipherWrapper.GenerateRSAKeys, PaymentsSettings.PaymentSignKeySize bits) for the terminal
    /// certificate and kept in the local database (IDBCertificates), both keys in Base64.
    /// </summary>
    internal class CertificateManager : ICertificateManager
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CertificateManager));

        private static IDBCertificates DbCertificates => DependencyManager.Resolve<IDBCertificates>();

        /// <summary>
        /// A new key pair for the certificate (none: a pair without a certificate). A failure is
        /// logged, and thrown only with throwException.
        /// </summary>
        public void GenerateNewKeys(X509Certificate2 certificate = null, bool throwException = false)
        {
            try
            {
                var keySize = DependencyManager.Resolve<SettingsManager>().Settings.PaymentsSettings.PaymentSignKeySize;
                Logger.InfoFormat("Генерация ключей подписи платежей ({0} бит) для сертификата {1}", keySize, certificate?.SerialNumber);
                byte[] privateKey, publicKey;
                var status = CipherWrapper.GenerateRSAKeys(out privateKey, out publicKey, keySize);
                if (status != 0 || privateKey.Length == 0 || publicKey.Length == 0)
                    throw new CryptographicException("Не удалось сгенерировать ключи подписи платежей, код " + status);

                DbCertificates.InsertSignCertificate(Convert.ToBase64String(privateKey), Convert.ToBase64String(publicKey), (byte)CertificateType.PaymentSign, certificate);
                Logger.Info("Ключи подписи платежей сохранены");
            }
            catch (Exception ex)
            {
                Logger.Error("Ошибка генерации ключей подписи платежей", ex);
                if (throwException)
                    throw;
            }
        }

        /// <summary>
        /// Removes every stored key pair.
        /// </summary>
        public void ClearSignKeys()
        {
            DbCertificates.DeleteAllPaymentSignCertificate();
            Logger.Info("Ключи подписи платежей удалены");
        }

        public string SignPayment(Payment payment) => throw new NotSupportedException();
        public bool SendPaymentSignKey() => throw new NotSupportedException();
        public bool SafeSendPaymentSignKey() => throw new NotSupportedException();
        public bool CheckPaymentSignCertificate() => throw new NotSupportedException();
        public bool CheckService() => throw new NotSupportedException();
    }
}
