namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    public class SumProperty : Property
    {
        public decimal? Value { get; set; }
        public decimal? MinSum { get; set; }
        public decimal? MaxSum { get; set; }
        /// <summary>
        /// The value is formatted with the current culture, so the decimal separator depends on the
        /// machine's settings.
        /// </summary>
        public override string SerializeValue()
        {
            if (Value.HasValue)
                return Value.ToString();  

            return null;
        }

        public override string GetDisplayValue() => Value?.ToString();

        /// <summary>
        /// Unparsable or null text leaves Value unchanged. Parsing uses the current culture.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            decimal valueConverted;
            if (decimal.TryParse(val, out valueConverted))
                Value = valueConverted;
        }

        /// <summary>
        /// Gives an empty string, not null, when Value is unset.
        /// </summary>
        public override string GetValue() => Value.ToString();
    }
}
