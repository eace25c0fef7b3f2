namespace Interfaces.UI
{
    /// <summary>
    /// Called around the closing of a window: first WindowClosing, then WindowClosed.
    /// </summary>
    public interface ICloseNotifiable
    {
        void WindowClosing();
        void WindowClosed();
    }
}
