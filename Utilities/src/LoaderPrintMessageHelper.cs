using log4net;

namespace Utilities
{
    /// <summary>
    /// Shows progress text while the program loads; the loader screen belongs to the WPF screens,
    /// so here the text goes to the log.
    /// </summary>
    public static class LoaderPrintMessageHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(LoaderPrintMessageHelper));

        public static void PrintMessage(object sender, string message)
        {
            if (!string.IsNullOrEmpty(message))
                Logger.Info($"{sender?.GetType().Name}: {message}");
        }
    }
}
