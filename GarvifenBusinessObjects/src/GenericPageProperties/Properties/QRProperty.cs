namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    public class QrProperty : Property
    {
        public string Value { get; set; }
        public int? Height { get; set; }
        public int? Width { get; set; }
        public int? LogoMultimediaId { get; set; }
        public string LogoText { get; set; }
        public int? QrValidityPeriod { get; set; }
        public string InfoMessage { get; set; }
        public bool? IsErrorInfoMessage { get; set; }
        public bool? CloseDialogWindowClose { get; set; }
        public bool? GoToMainMenuAfterClose { get; set; }
        public override string SerializeValue()
        {
            return Value;
        }

        public override string GetDisplayValue() => Value;

        public override void DeserializeValue(string val) => Value = val;

        public override string GetValue() => Value;

        /// <summary>
        /// Clears only the info-message settings and leaves Value and the QR layout fields
        /// unchanged.
        /// </summary>
        public void ClearInfoMessageProperties()
        {
            InfoMessage = null;
            IsErrorInfoMessage = null;
            CloseDialogWindowClose = null;
            GoToMainMenuAfterClose = null;
        }
    }
}
