namespace Garvifen.BusinessObjects.Ad.ActionParams
{
    /// <summary>
    /// Action parameter that sends the user to a service.
    /// </summary>
    public class GoToService
    {
        /// <summary>
        /// This is a long, while service ids elsewhere are int.
        /// </summary>
        public long ServiceId { get; set; }
    }
}
