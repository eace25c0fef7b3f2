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
        Cashless,

        /// <summary>
        /// Web payment (the phone of the client is confirmed)
        /// </summary>
        Web,

        /// <summary>
        /// The name the client services use for non-cash payments
        /// </summary>
        NoCashPayment = Cashless
    }
}
