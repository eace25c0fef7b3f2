using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Address text field; the masks and keyboard flags control input only.
    /// </summary>
    public class AddressProperty : Property
    {
        public string Value { get; set; }
        public string DisplayPattern { get; set; }
        public string CompleteMask { get; set; }
        public string ProcessMask { get; set; }
        public string FullMask { get; set; }
        public bool AutoShift { get; set; }
        public bool CapsLocked { get; set; }

        /// <summary>
        /// The stored, displayed and raw values are all the text as entered.
        /// </summary>
        public override string SerializeValue()
        {
            return Value;
        }
        public override string GetDisplayValue()
        {
            return Value;
        }

        public override string GetValue()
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
    }
}
