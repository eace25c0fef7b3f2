namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Типы способов платежей
    /// </summary>
    public enum PaymentMethodTypes : int
    {
        /// <summary>
        /// Не указан
        /// </summary>
        None = 0,

        /// <summary>
        /// Наличные
        /// </summary>
        Cash,

        /// <summary>
        /// Карты ОТП
        /// </summary>
        OtpCard,

        /// <summary>
        /// QR-код
        /// </summary>
        Qr,

        /// <summary>
        /// POS-терминал
        /// </summary>
        Pos,

        /// <summary>
        /// Расчетные счета
        /// </summary>
        Cashless
    }
}
