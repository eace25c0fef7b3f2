namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientIdentification
{
    /// <summary>
    /// Тип отправителя OTP кода
    /// </summary>
    public enum CodeSender
    {
        /// <summary>
        /// Не найден в редисе, значит клиент авторизовался в другом сеанса
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Only Telegram is a known sender. Unknown (0) is the default for a missing session.
        /// </summary>
        Telegram = 1
    }
}
