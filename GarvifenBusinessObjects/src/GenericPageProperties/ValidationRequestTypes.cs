namespace Garvifen.BusinessObjects.GenericPageProperties
{
    /// <summary>
    /// Request type names the kiosk sends to the server to validate or fill a generic page.
    /// </summary>
    public static class ValidationRequestTypes
    {
        /// <summary>
        /// Only the three generic types are listed here; the other constants are not in this array.
        /// </summary>
        public static string[] Types { get; } = new[]
        {
            RetrieveLiveValues,
            RetrieveProperties,
            PropertiesValidation
        };

        public const string RetrieveLiveValues = "generic_retrieve_live_values";
        public const string RetrieveProperties = "generic_retrieve_properties";
        public const string PropertiesValidation = "generic_properties_validation";

        /// <summary>
        /// Uses the constant's own name as its value: "ValidateAccount".
        /// </summary>
        public const string ValidateAccount = nameof(ValidateAccount);

        public const string GenerateOtpCodeFt = "generate_otp_code_ft";
        public const string ValidateOtpCodeFt = "validate_otp_code_ft";
        public const string ResendGenerateOtpCodeFt = "resend_generate_otp_code_ft";
        public const string VerifyNfcCard = "verify_nfc_card";
        public const string ValidateOtpCodeFtCall = "validate_otp_code_ft_call";
        public const string ConfirmFtCall = "confirm_ft_call";
        public const string ConfirmFtRecall = "confirm_ft_recall";
        public const string SendMonobankPush = "send_monobank_push";
        public const string SendABankPush = "send_abank_push";
        public const string SendVostokBankPush = "send_vostokbank_push";
        /// <summary>
        /// This has the same string value as SendVostokBankPush.
        /// </summary>
        public const string SendBankPush = "send_vostokbank_push";



        /// <summary>
        /// Types used by utility bill pages.
        /// </summary>
        public const string CommunalValidation = "communal_properties_validation";
        public const string CommunalSelectValue = "communal_select_value_validation";

        public const string RevalidateOrdersProducts = "revalidate_orders_products";

        public const string GenerateTelegramQr = "generate_telegram_qr_code";


    }
}
