namespace Garvifen.BusinessObjects.ATCommands
{
    /// <summary>
    /// An AT command or USSD code to send to the modem; Timeout is in seconds.
    /// </summary>
    public class ATCommandData
    {
        public string Command { get; set; }
        public string USSDCode { get; set; }
        public int? Timeout { get; set; }
    }
}
