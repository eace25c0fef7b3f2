using System;
using System.Security.Cryptography.X509Certificates;
using Garvifen.BusinessObjects.Certificates;
using Interfaces.DB;

namespace Kiosk.Database
{
    /// <summary>
    /// The key pairs that sign payments (table payment_sign_certificates), each with the
    /// thumbprint of the terminal certificate it was made for.
    /// </summary>
    internal class SignKeyManager : IDBCertificates
    {
        public void InsertSignCertificate(string privateKey, string publicKey, byte certType = (byte)CertificateType.PaymentSign, X509Certificate2 certificate = null)
        {
            Sql.Execute("INSERT INTO payment_sign_certificates (cert_type, private_key, public_key, cert_thumbprint, time_created) VALUES (@type, @private, @public, @cert, @time)",
                        ("@type", (int)certType), ("@private", privateKey), ("@public", publicKey), ("@cert", certificate?.Thumbprint), ("@time", DateTime.Now));
        }

        public void DeleteAllPaymentSignCertificate() => Sql.Execute("DELETE FROM payment_sign_certificates");

        public PaymentSignCertificate GetPaymentSignCertificate(X509Certificate2 cert = null) => throw new NotSupportedException();
        public void MarkPaymentSignCertificateAsSent(int paymentSignCertificateId) => throw new NotSupportedException();
        public void DeletePaymentSignCertificate(int paymentSignCertificateId) => throw new NotSupportedException();
    }
}
