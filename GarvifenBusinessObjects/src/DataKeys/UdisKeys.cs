namespace Garvifen.BusinessObjects.DataKeys
{
    /// <summary>
    /// String keys for page data. They must match exactly, case included: MonoPushGifHeader does
    /// not follow the snake_case of the others.
    /// </summary>
    public static class UdisKeys
    {
        public const string GreenHeader = "green_header";
        public const string SubHeader = "sub_header";
        public const string PaymentDetailsDisplayerHeader = "payment_details_displayer_header";
        public const string MonoPushGifHeader = "MonoPushGifHeader";
    }
}
