using System;

namespace Garvifen.BusinessObjects.GenericPageProperties
{
    /// <summary>
    /// Keys for generic-page data dictionaries. Changing a string silently breaks whichever side
    /// still reads the old key.
    /// </summary>
    public static class GenericDataKeys
    {
        public const string PropertiesList = "generic_properties_list";
        public const string LiveValues = "generic_live_values";
        public const string RefreshPage = "generic_refresh_page";
        public const string LookupListKey = "generic_list_key";
        public const string LookupListFilter = "generic_list_filter";
        /// <summary>
        /// A prefix, not a full key. It ends in "_" so that a parameter name can be appended to it.
        /// </summary>
        public const string AdditionalParams = "additional_params_";
        public const string Action = "action";
        public const string FixedPrice = "fixed_price";
        public const string HideHeader = "hide_header";
        public const string CardReaderValue = "card_reader_value";
        public const string CardReaderValidTillValue = "card_reader_valid_till_value";
        public const string ForceUseDefValidationPage = "force_use_def_validation_page";
        public const string CardReaderTokenValue = "card_reader_token_value";
        public const string NfcCardValue = "nfc_card_value";
        public const string IsDynamicServiceList = "is_dynamic_service_list";
        public const string ServiceList = "service_list";
        /// <summary>
        /// Spelling kept as "slected". The key text has to match what readers look up.
        /// </summary>
        public const string SlectedGenericService = "slected_generic_service";
        public const string HideTotalOrdersCount = "hide_total_orders_count";
        public const string IsAddAdditionalService = "is_add_additional_service";
    }
}
