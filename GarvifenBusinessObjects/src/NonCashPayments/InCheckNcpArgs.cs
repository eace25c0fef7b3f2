namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Бмзнес-объект, используемый для верификации агента что группировка кошельков в мерчанте разрешена.
    /// Используется для оплаты картами на сети GPSNet.
    /// </summary>
    public class InCheckNcpArgs
    {
        /// <summary>
        /// Not a DataContract. It is used for the in-process check of the merchant.
        /// </summary>
        public long PayId { get; set; }
        /// <summary>
        /// Null means no merchant is given for this payment.
        /// </summary>
        public int? NcpId { get; set; }
    }
}
