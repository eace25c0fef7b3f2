namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Links a service id to the message shown while that service is on a technical break.
    /// </summary>
    public partial class ServiceTechnicalBreak
    {
        public int ServiceId { get; set; }
        public string Message { get; set; }
    }
}
