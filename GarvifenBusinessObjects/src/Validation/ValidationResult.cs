namespace Garvifen.BusinessObjects.Validation
{
    /// <summary>
    /// A struct, so copies are independent; Message stays null unless it is set afterwards.
    /// </summary>
    public struct ValidationResult
    {
        // Поля
        public ValidationStatus Status;
        public ValidationParam Parameters;
        public string Message;

        /// <summary>
        /// Chaining to this() zeroes Message before the two fields are assigned.
        /// </summary>
        public ValidationResult(ValidationStatus status, ValidationParam parameters)
            : this()
        {
            Status = status;
            Parameters = parameters;
        }

        public override string ToString()
        {
            return "ValidationResult: " + Status.ToString();
        }
    }
}
