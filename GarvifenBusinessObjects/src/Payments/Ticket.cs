namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Holds a ticket's content keyed by Id.
    /// </summary>
    public class Ticket
    {
        public long Id { get; set; }

        public string Content { get; set; }
    }
}
