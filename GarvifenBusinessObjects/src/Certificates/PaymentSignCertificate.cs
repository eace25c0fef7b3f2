namespace Garvifen.BusinessObjects.Certificates
{
    /// <summary>
    /// The key pair that signs payments, as stored locally.
    /// </summary>
    public class PaymentSignCertificate
    {
    }
}
