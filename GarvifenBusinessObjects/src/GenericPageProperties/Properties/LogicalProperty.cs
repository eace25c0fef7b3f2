namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    public class LogicalProperty : Property
    {
        public bool? Value { get; set; }
       
        public override string SerializeValue() => Value?.ToString();
        public override string GetDisplayValue() => SerializeValue();

        /// <summary>
        /// Text that does not parse as a boolean leaves Value unchanged.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            bool valueConverted;
            if (bool.TryParse(val, out valueConverted))
                Value = valueConverted;
        }

        public override string GetValue() => Value.ToString();
    }
}
