namespace Interfaces
{
    public interface IWorkChecker
    {
        /// <summary>
        /// Overall health check that pairs with the page and UI checks below.
        /// </summary>
        bool CheckIfTerminalIsWorking();
        bool IsNotDefaultPageLongTime();
        bool IsUiResponsive();
    }
}
