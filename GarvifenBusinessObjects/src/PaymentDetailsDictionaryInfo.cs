namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// One entry of the payment-details dictionary; every field except Key is optional.
    /// </summary>
    public class PaymentDetailsDictionaryInfo
    {
        public string Key { get; set; }
        public int? Uid { get; set; }
        public string LocalizedUid { get; set; }
        public int? Priority { get; set; }
        public bool? ShowOnlyOnFullDetails { get; set; }
    }
}
