using Interfaces.DB;
using Interfaces.Language;
using Garvifen.BusinessObjects;

namespace Utilities
{
    /// <summary>
    /// Maps payment-detail keys to dictionary entries that carry a numeric Uid and a localized
    /// label; the lookup store comes first and the built-in table only fills gaps.
    /// </summary>
    public static class ParameterLocalizer
    {
        private static ILanguageContext _languageContext;
        private static IDBDetailsManager _detailsProvider;
        private static ILanguageContext LanguageContext
        {
            // Resolved on first use instead of in a static constructor, so the dependency
            // container only has to be ready by the first call. The lazy check is not
            // synchronized, so two threads may both resolve.
            get { return _languageContext ?? (_languageContext = DependencyManager.Resolve<ILanguageContext>()); }
        }

        private static IDBDetailsManager DetailsProvider
        {
            get { return _detailsProvider ?? (_detailsProvider = DependencyManager.Resolve<IDBDetailsManager>()); }
        }

        public static PaymentDetailsDictionaryInfo GetParameterInfo(string stringValue)
        {
            // A non-null result from the details store wins over every hard-coded entry below,
            // including the Priority values set there.
            var parameterInfo = DetailsProvider.GetUidForDetailsKey(stringValue);
            if (parameterInfo != null)
                return parameterInfo;

            parameterInfo = new PaymentDetailsDictionaryInfo();

            switch (stringValue)
            {
                case "tel_number":
                    parameterInfo.Uid = Uids.TelNumber;
                    break;
                case "acc_number":
                    parameterInfo.Uid = Uids.AccNumberParam;
                    break;
                case "tran_dest":
                    parameterInfo.Uid = Uids.TranDest;
                    break;
                case "credit_mfo":
                    parameterInfo.Uid = Uids.CreditMfo;
                    break;
                case "dest_okpo":
                    parameterInfo.Uid = Uids.DestOkpo;
                    break;
                case "recipient_name":
                    parameterInfo.Uid = Uids.RecipientName;
                    break;
                case "recipient_inn":
                    parameterInfo.Uid = Uids.RecipientInn;
                    break;
                case "credit_account_number":
                    parameterInfo.Uid = Uids.CreditAccountNumber;
                    break;
                case "dest_name":
                    parameterInfo.Uid = Uids.DestName;
                    break;
                // Two keys share one Uid, so both show the same label; the same holds for the
                // phone pairs below.
                case "payer_name":
                case "payer_fio":
                    parameterInfo.Uid = Uids.PayerName;
                    break;
                case "additional_parameter1":
                    parameterInfo.Uid = Uids.AdditionalParameter1;
                    break;
                case "date_from":
                    parameterInfo.Uid = Uids.DateFrom;
                    break;
                case "date_to":
                    parameterInfo.Uid = Uids.DateTo;
                    break;
                case "bank_name":
                    parameterInfo.Uid = Uids.BankName;
                    break;
                case "card_number":
                    parameterInfo.Uid = Uids.CardNumber;
                    break;
                case "receiver_phone":
                case "dest_phone_number":
                    parameterInfo.Uid = Uids.ReceiverPhone;
                    break;
                case "sender_phone":
                case "payer_phone_number":
                    parameterInfo.Uid = Uids.SenderPhone;
                    break;
                case "iban":
                    parameterInfo.Uid = Uids.Iban;
                    break;
                case "display_data_override":
                    parameterInfo.Uid = Uids.DisplayDataOverride;
                    // Only a few entries set Priority (100, or 999 for serv_name); all others keep
                    // the object's default.
                    parameterInfo.Priority = 100;
                    break;
                case "dest_bank_mfo":
                    parameterInfo.Uid = Uids.DestBankMfo;
                    break;
                case "dest_bank_name":
                    parameterInfo.Uid = Uids.DestBankName;
                    break;
                case "_dv_dest_account_number":
                    parameterInfo.Uid = Uids.DestAccountNumber;
                    break;
                case "_display_data_":
                    parameterInfo.Uid = Uids.DisplayDataKey;
                    parameterInfo.Priority = 100;
                    break;
                case "familnyj_message":
                    parameterInfo.Uid = Uids.FamilnyjMessage;
                    parameterInfo.Priority = 100;
                    break;
                case "unpaid_amount":
                    parameterInfo.Uid = Uids.UnpaidAmount;
                    break;
                case "pay_id":
                    parameterInfo.Uid = Uids.PayId;
                    break;
                case "serv_name":
                    parameterInfo.Uid = Uids.ServName;
                    parameterInfo.Priority = 999;
                    break;
               default:
                    // Unknown keys get no Uid and are translated by their own name, with the name
                    // itself as the fallback text. Example: "foo" with no translation stays "foo".
                    parameterInfo.LocalizedUid = LanguageContext.Translate(stringValue, stringValue);
                    break;
            }

            return parameterInfo;
        }

        /// <summary>
        /// An explicit uid or default name skips the lookup tables entirely. With no uid, the label
        /// is defaultParamName, or paramName when that is null, and it is not translated.
        /// </summary>
        public static PaymentDetailsDictionaryInfo GetLocalizedParameter(string paramName, string defaultParamName = null, int? uid = null)
        {
            var result = new PaymentDetailsDictionaryInfo();

            if (uid != null || !string.IsNullOrEmpty(defaultParamName))
            {
                result.Uid = uid;
                result.LocalizedUid = uid == null ? defaultParamName ?? paramName : LanguageContext.TranslateWithDefault((int)uid, defaultParamName ?? paramName);
                return result;
            }


            // Reached only when uid is null and defaultParamName is empty, so the fallback below
            // is in effect always paramName.
            result = GetParameterInfo(paramName);
            if (string.IsNullOrEmpty(result.LocalizedUid))
                result.LocalizedUid = LanguageContext.Translate((result.Uid?.ToString() ?? string.Empty), defaultParamName ?? paramName);

            return result;
        }
    }
}
