using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties

{
    /// <summary>
    /// Read-only text field; every form of its value is the same string.
    /// </summary>
    public class InfoProperty : Property
    {
        public string Value { get; set; }

        /// <summary>
        /// Stores the string as given, including null.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            Value = val;
        }

        public override string GetDisplayValue()
        {
            return Value;
        }

        public override string GetValue()
        {
            return Value;
        }

        public override string SerializeValue()
        {
            return Value;
        }
    }
}
