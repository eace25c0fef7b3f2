namespace Garvifen.BusinessObjects.CommunalProperties
{
    public class PayerInfo
    {
        public PayerInfoIcon Icon { get; set; }
        public string Uid { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Null and empty both count as no uid.
        /// </summary>
        public bool HasUid => !string.IsNullOrEmpty(Uid);
    }
}
