namespace Interfaces.AfterStartTasks
{
    /// <summary>
    /// Tasks run after startup and must support Stop for shutdown.
    /// </summary>
    public interface IAfterStartTask
    {
        void Run();
        void Stop();
    }
}
