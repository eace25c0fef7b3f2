namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Бмзнес-объект, используемый для верификации агента что группировка кошельков в мерчанте разрешена.
    /// Используется для оплаты картами на сети GPSNet.
    /// </summary>
    public class OutCheckNcpArgs
    {
        /// <summary>
        /// Статус мерчанта. true - разрешено передавать кошельки, false - нет.
        /// </summary>
        public bool NcpStatus { get; set; }

        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message { get; set; }
    }
}
