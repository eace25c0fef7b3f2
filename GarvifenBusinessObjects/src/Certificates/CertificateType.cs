namespace Garvifen.BusinessObjects.Certificates
{
    /// <summary>
    /// Тип сертификата
    /// </summary>
    public enum CertificateType
    {
        /// <summary>
        /// Сертификат для аозбучивания платежей
        /// </summary>
        PaymentSign = 1
    }
}
