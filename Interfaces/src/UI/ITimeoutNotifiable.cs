namespace Interfaces.UI
{
    /// <summary>
    /// Called when the window's inactivity timer runs out.
    /// </summary>
    public interface ITimeoutNotifiable
    {
        void TimerTimeout();
    }
}
