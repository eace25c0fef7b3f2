using Garvifen.BusinessObjects.Enums;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Free-text input. Value is stored and returned unchanged by every accessor, with no
    /// validation of the masks.
    /// </summary>
    public class SimpleProperty : Property
    {
        public string Value { get; set; }
        public string DisplayPattern { get; set; }
        public string CompleteMask { get; set; }
        public string ProcessMask { get; set; }
        public string FullMask { get; set; }
        public bool AutoShift { get; set; }
        public bool CapsLocked { get; set; }
        public string PlaceHolderText { get; set; }
        /// <summary>
        /// Nullable, unlike ListProperty, which defaults to Text.
        /// </summary>
        public KeyboardType? KeyboardType { get; set; }
        public override string SerializeValue() => Value;

        public override string GetDisplayValue() => Value;

        public override void DeserializeValue(string val) => Value = val;

        public override string GetValue() => Value;
    }
}
