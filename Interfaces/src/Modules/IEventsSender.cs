namespace Interfaces.Modules
{
    /// <summary>
    /// Sends pending events without waiting for the schedule.
    /// </summary>
    public interface IEventsSender: IInitializable
    {
        void ForceSendEventsToServer();
    }
}
