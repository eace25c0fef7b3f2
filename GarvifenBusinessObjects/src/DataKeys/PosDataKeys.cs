namespace Garvifen.BusinessObjects.DataKeys
{
    /// <summary>
    /// Keys used to store card terminal results.
    /// </summary>
    public static class PosDataKeys
    {
        public const string OperationResult = "OperationResult";
        public const string ResultCode = "ResultCode";
        /// <summary>
        /// Code that the terminal processes.
        /// </summary>
        public const string ResponseCode = "ResponseCode"; // код который обрабатывается терминалом
        /// <summary>
        /// Text explaining the result code.
        /// </summary>
        public const string ErrorDescription = "ErrorDescription"; // описание результата - разшифровка кода
        /// <summary>
        /// Result code of the terminal's response.
        /// </summary>
        public const string LastErrorCode = "LastErrorCode"; // код результата ответа терминала 
        public const string TransactionRrn = "TransactionRrn"; // номер транзакции RRN
        public const string CardHolderName = "CardHolderName"; // имя держателя карты
        public const string CardNumber = "CardNumber"; // номер карты
        public const string PosTerminalId = "PosTerminalId";  // номер платежного терминала
        public const string PosSerial = "PosSerial";
        public const string PosMerchantId = "PosMerchantId";
        public const string AuthCode = "AuthCode"; // код авторизации
        public const string ExpDate = "ExpDate";
        public const string Amount = "Amount";
        public const string IssuerName = "IssuerName"; // название эмитента карты
        /// <summary>
        /// Invoice number.
        /// </summary>
        public const string InvoiceNum = "InvoiceNum"; // номер схота 
        public const string CurrencyCode = "CurrencyCode";

        /// <summary>
        /// The set of terminal result keys to copy into payment info. PosSerial is last here, even
        /// though it is declared earlier.
        /// </summary>
        public static readonly string[] PaymentInfoKeys = {
            OperationResult,
            ResultCode,
            ResponseCode,
            LastErrorCode,
            ErrorDescription,
            TransactionRrn,
            CardHolderName,
            CardNumber,
            PosTerminalId,
            PosMerchantId,
            AuthCode ,
            ExpDate ,
            Amount,
            IssuerName ,
            InvoiceNum, 
            CurrencyCode,
            PosSerial,
        };
    }
}
