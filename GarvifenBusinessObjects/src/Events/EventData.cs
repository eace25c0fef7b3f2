namespace Garvifen.BusinessObjects.Events
{
    public class EventData
    {
    }

    public class ClientEventsInfo
    {
    }
}
