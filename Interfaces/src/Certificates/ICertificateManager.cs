using System.Security.Cryptography.X509Certificates;
using Garvifen.BusinessObjects.Payments;

namespace Interfaces.Certificates
{
    /// <summary>
    /// Manages the keys and certificate used to sign payments.
    /// </summary>
    public interface ICertificateManager : IServiceChecker
    {
        /// <summary>
        /// throwException defaults to false; a null certificate is allowed by default.
        /// </summary>
        void GenerateNewKeys(X509Certificate2 certificate = null, bool throwException = false);

        string SignPayment(Payment payment);

        bool SendPaymentSignKey();

        /// <summary>
        /// Returns bool, as does SendPaymentSignKey.
        /// </summary>
        bool SafeSendPaymentSignKey();

        void ClearSignKeys();

        bool CheckPaymentSignCertificate();
    }
}
