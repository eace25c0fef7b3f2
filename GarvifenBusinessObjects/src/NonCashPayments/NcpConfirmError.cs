namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// PaymentNotFound is 0, so a default value means not found rather than success.
    /// </summary>
    public enum NcpConfirmError : int
    {
        /// <summary>
        /// Платеж не найден
        /// </summary>
        PaymentNotFound = 0,

        RequisitesValidationFailed = 1,

        RepeatedConfirmationNotAllowed = 2,

        PaymentAlreadyConfirmed = 3,

        InternalError = 4
    }
}
