using System;
using System.Threading;
using Interfaces.ClientService;
using log4net;

namespace Utilities
{
    /// <summary>
    /// Waits until the kiosk is back on its default page, that is the customer's basket is in its
    /// starting state, so that a remote command does not cut into a customer's session.
    /// </summary>
    public static class DefaultPageWaiter
    {
        private static readonly ILog Logger = LogManager.GetLogger("DefaultPageWaiter");

        /// <summary>
        /// Waits at most timeout minutes, checking once a second. Without a client service manager
        /// (none given and none in the program) there is no session to wait for.
        /// </summary>
        public static void Wait(IClientServiceManager clientServiceManager = null, int timeout = 5)
        {
            var manager = clientServiceManager ?? DependencyManager.Resolve<IClientServiceManager>();
            if (manager == null)
                return;

            var until = DateTime.Now.AddMinutes(timeout);
            try
            {
                while (!manager.IsDefaultState)
                {
                    if (DateTime.Now >= until)
                    {
                        Logger.WarnFormat("Терминал не вернулся на главную страницу за {0} мин.", timeout);
                        return;
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Не удалось проверить состояние терминала", ex);
            }
        }
    }
}
