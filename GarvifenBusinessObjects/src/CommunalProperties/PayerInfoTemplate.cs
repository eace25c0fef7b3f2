namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// Template counterpart of PayerInfo, without HasUid.
    /// </summary>
    public class PayerInfoTemplate
    {
        public PayerInfoIcon Icon { get; set; }
        public string Uid { get; set; }
        public string Value { get; set; }
    }
}
