#region Using Directives


#endregion

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Класс имен атрибутов платежека
    /// </summary>
    public class PaymentVariablesKeys
    {
        /// <summary>
        /// Attribute keys as they appear in payment data, so a change breaks the match with stored
        /// or incoming records. The keys are case-sensitive and mix snake_case with camelCase.
        /// </summary>
        public const string CreditAccountNumber = "credit_account_number";
        public const string TranDest = "tran_dest";
        public const string PayerName = "payer_name";
        public const string TelNumber = "tel_number";
        public const string PayerOkpo = "payer_okpo";
        public const string DestName = "dest_name";
        public const string AccNumber = "acc_number";
        public const string CardNumber = "card_number";
        public const string CreditMfo = "credit_mfo";
        public const string DestOkpo = "dest_okpo";
        public const string RecipientInn = "recipient_inn";
        public const string IBAN = "iban";
        public const string PAN = "pan";
        public const string OrderId = "orderId";
        public const string Rrn = "rrn";
        public const string SubProviderId = "subProviderId";
        public const string DestFio = "dest_fio";
        public const string PayerAddress = "payer_address";
        public const string DateOfBirth = "date_of_birth";
        public const string ResultCode = "ResultCode";
        public const string PayerInn = "payer_inn";
    }
}
