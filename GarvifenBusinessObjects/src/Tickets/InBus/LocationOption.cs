namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// This has no serializer attributes. It is used as a plain object.
    /// </summary>
    public class LocationOption
    {
        /// <summary>
        /// Language holds a language tag, and Parameter holds the value to use for it.
        /// </summary>
        public string Language { get; set; }

        public string Parameter { get; set; }
    }
}
