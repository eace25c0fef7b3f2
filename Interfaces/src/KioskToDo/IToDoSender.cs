namespace Interfaces.KioskToDo
{
    /// <summary>
    /// Sends to-dos without waiting for the schedule.
    /// </summary>
    public interface IToDoSender : IInitializable
    {
        void ForceSendToDosToServer();
    }
}
