namespace Utilities
{
    /// <summary>
    /// Shared dictionary keys; changing a string breaks readers expecting the old key.
    /// </summary>
    public static class VariableKeyStore
    {
        public const string ValidationMessageKey = "validate_message";

        public const string MessageBoxErrorValidationMessage = "message_box_error_validation_message";

        public const string DisplayDataKey = "_display_data_";

        public const string ErrorCode = "error_code";
    }
}
