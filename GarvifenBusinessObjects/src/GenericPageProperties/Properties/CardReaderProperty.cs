using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Field filled by the card reader; the value is kept as a plain string.
    /// </summary>
    public class CardReaderProperty : Property
    {
        public string Value { get; set; }

        public override string SerializeValue()
        {
            return Value;
        }
        public override string GetDisplayValue()
        {
            return Value;
        }
        /// <summary>
        /// Stores the string as given, including null.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            Value = val;
        }

        public override string GetValue()
        {
            return Value;
        }
    }
}
