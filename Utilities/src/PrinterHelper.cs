using System;
using System.Management;
using System.Printing;
using log4net;

namespace Utilities
{
    public static class PrinterHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger("PrinterHelper");
        
        /// <summary>
        /// WMI runs first, then PrintServer. The catch only fires if PrintServer throws, because
        /// the WMI step logs its own errors; in that case PrintServer is tried a second time.
        /// </summary>
        public static void ClearAllPrintQueues()
        {
            try
            {
                ClearPrintQueuesWithWMI();
                ClearPrintQueuesWithPrintServer();
            }
            catch
            {
                ClearPrintQueuesWithPrintServer();
            }
        }
        
        private static void ClearPrintQueuesWithPrintServer()
        {
            try
            {
                // Local and shared queues are purged one at a time, so one failing queue does not
                // stop the rest.
                using (var localPrintServer = new PrintServer())
                {
                    PrintQueueCollection printQueues = localPrintServer.GetPrintQueues(
                        new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Shared });

                    foreach (PrintQueue queue in printQueues)
                    {
                        try
                        {
                            queue.Purge();
                            Logger.Info($"Чергу принтера '{queue.Name}' очищено.");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error($"Не вдалося очистити чергу принтера '{queue.Name}': {ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure so ClearAllPrintQueues can catch it and try once more.
                throw new InvalidOperationException("Помилка при роботі з PrintServer: " + ex.Message, ex);
            }
        }
        
        private static void ClearPrintQueuesWithWMI()
        {
            try
            {
                using (var printerCollection = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
                using (var collection = printerCollection.Get())
                {
                    foreach (ManagementObject item in collection)
                    {
                        try
                        {
                            // Each printer is cancelled separately; an error on one is logged and
                            // the loop moves on.
                            item.InvokeMethod("CancelAllJobs", null);
                            Logger.Info($"Чергу принтера '{item["Name"]}' очищено.");
                        }
                        catch (Exception ex)
                        {
                            Logger.Error($"Не вдалося очистити чергу принтера '{item["Name"]}': {ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a WMI failure never stops the PrintServer
                // pass.
                Logger.Error("Помилка при роботі з WMI: " + ex.Message);
            }
        }
    }
}
