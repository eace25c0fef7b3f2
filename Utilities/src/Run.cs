using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Utilities
{
    public static class Run
    {
        /// <summary>
        /// An int that is not a defined TaskCreationOptions value falls back to LongRunning. Flag
        /// combinations that are not single defined values fall back too.
        /// </summary>
        public static void OnBackgroundThread(Action action, int taskCreationOptions = (int) TaskCreationOptions.LongRunning, ThreadPriority threadPriority = ThreadPriority.Normal)
        {
            var options = Enum.IsDefined(typeof(TaskCreationOptions), taskCreationOptions)
                ? (TaskCreationOptions) taskCreationOptions
                : TaskCreationOptions.LongRunning;
            // ReSharper disable once SuspiciousTypeConversion.Global
            Task.Factory.StartNew(() =>
            {
                // Priority is restored only if the action returns normally; if it throws, the pool
                // thread keeps the changed priority.
                Thread.CurrentThread.Priority = threadPriority;
                    action();
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
            }, options);
        }

        public static void OnBackgroundThread(Action action, CancellationToken cancellationToken, ThreadPriority threadPriority = ThreadPriority.Normal)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            Task.Factory.StartNew(() =>
            {
                Thread.CurrentThread.Priority = threadPriority;
                action();
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
            }, cancellationToken);
        }

        public static void OnBackgroundThread(Action action, TimeSpan delay, TaskCreationOptions taskCreationOptions = TaskCreationOptions.LongRunning, ThreadPriority threadPriority = ThreadPriority.Normal)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            Task.Factory.StartNew(() =>
            {
                // The sleep blocks the task's own thread for the whole delay.
                Thread.Sleep(delay);
                Thread.CurrentThread.Priority = threadPriority;
                action();
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
            }, taskCreationOptions);
        }

        public static Task OnBackgroundTask(Action action, TaskCreationOptions taskCreationOptions = TaskCreationOptions.LongRunning, ThreadPriority threadPriority = ThreadPriority.Normal)
        {
            // ReSharper disable once SuspiciousTypeConversion.Global
            return Task.Factory.StartNew(() =>
            {
                Thread.CurrentThread.Priority = threadPriority;
                action();
                Thread.CurrentThread.Priority = ThreadPriority.Normal;
            }, taskCreationOptions);
        }

        /// <summary>
        /// Runs the action directly when already on the object's dispatcher thread. Objects that
        /// are not DispatcherObjects go to the application dispatcher, which needs
        /// Application.Current to be set.
        /// </summary>
        public static void OnUiThread(this object context, Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            // Without a WPF application (as under Mono, which has no PresentationFramework) there is
            // no UI thread to go to: the action runs in place, as it does on the UI thread itself.
            if (!(context is DispatcherObject) && !HasApplication())
            {
                action();
                return;
            }

            OnApplicationUiThread(context, action, dispatcherPriority);
        }

        private static bool _noPresentationFramework;

        private static bool HasApplication()
        {
            if (_noPresentationFramework)
                return false;
            try
            {
                return ApplicationExists();
            }
            catch (FileNotFoundException)
            {
                _noPresentationFramework = true;
                return false;
            }
        }

        // Kept apart so that a missing PresentationFramework fails here, where HasApplication catches it.
        private static bool ApplicationExists() => Application.Current != null;

        private static void OnApplicationUiThread(object context, Action action, DispatcherPriority dispatcherPriority)
        {
            var access = context as DispatcherObject;

            if (access == null)
            {
                // ReSharper disable once SuspiciousTypeConversion.Global
                Application.Current.Dispatcher.Invoke(dispatcherPriority, action);
                return;
            }

            if (access.CheckAccess())
            {
                action();
                return;
            }

            access.Dispatcher.Invoke(dispatcherPriority, action);
        }

        public static void BeginInvokeOnUiThread(this object context, Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.Normal)
        {
            var access = context as DispatcherObject;

            if (access == null)
            {               
                Application.Current.Dispatcher.BeginInvoke(dispatcherPriority, action);
                return;
            }

            // On the owning thread the action runs at once, synchronously, not queued, so the
            // priority is ignored.
            if (access.CheckAccess())
            {
                action();
                return;
            }

            access.Dispatcher.BeginInvoke(dispatcherPriority, action);
        }

        /// <summary>
        /// On timeout, Invoke returns without running the action and without any error to the
        /// caller.
        /// </summary>
        public static void InvokeOnUiThread(this object context, Action action, TimeSpan waitTimeout)
        {
            var access = context as DispatcherObject;

            if (access == null)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, waitTimeout, action);
                return;
            }

            if (access.CheckAccess())
            {
                action();
                return;
            }

            access.Dispatcher.Invoke(DispatcherPriority.Normal, waitTimeout, action);
        }

        public static void InvokeOnUiThread(this object context, Action action)
        {
            var access = context as DispatcherObject;

            if (access == null)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, action);
                return;
            }

            if (access.CheckAccess())
            {
                action();
                return;
            }

            access.Dispatcher.Invoke(DispatcherPriority.Normal, action);
        }
    }
}
