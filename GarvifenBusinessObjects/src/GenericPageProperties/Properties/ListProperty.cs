using Garvifen.BusinessObjects.Enums;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    public class ListProperty : Property
    {
        public KeyboardType KeyboardType { get; set; } = KeyboardType.Text;
        public string ListKey { get; set; }
        public string ListValue { get; set; }
        public string DisplayPattern { get; set; }
        public string CompleteMask { get; set; }
        public string ProcessMask { get; set; }
        public string FullMask { get; set; }
        public bool AutoShift { get; set; }
        public bool CapsLocked { get; set; }
        public string HeaderDescription { get; set; }
        /// <summary>
        /// Serialized form is "key|value", for example "12|Water" for key 12 and value Water.
        /// Returns null unless both parts are non-empty.
        /// </summary>
        public override string SerializeValue()
        {
            if (!string.IsNullOrEmpty(ListKey) && !string.IsNullOrEmpty(ListValue))
                return string.Join("|", ListKey, ListValue);
            return null;
        }

        public override string GetDisplayValue() => ListValue;

        /// <summary>
        /// Input without exactly one '|' separator is ignored and leaves the current key and value
        /// unchanged.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            if(string.IsNullOrEmpty(val))
                return;
            var s = val.Split('|');
            if (s.Length == 2)
            {
                ListKey = s[0];
                ListValue = s[1];
            }
        }

        /// <summary>
        /// The key, not the shown text, is what gets submitted.
        /// </summary>
        public override string GetValue() => ListKey;
    }
}
