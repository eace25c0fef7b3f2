using System;
using System.Collections.Generic;
using System.Threading;
using Interfaces;
using Interfaces.Modules;
using log4net;
using Garvifen.BusinessObjects.Enums;
using Utilities;

namespace Network
{
    public class ConnectionActionQueue : IConnectionActionQueue, IInitializable
    {
        private readonly IConnectionManager _connectionManager = DependencyManager.Resolve<IConnectionManager>();

        private object _tasksToRunQueueLocker = new object();
        private static readonly ILog Logger = LogManager.GetLogger("ConnectionActionQueue");
        /// <summary>
        /// The queue is static, so every instance shares the same pending tasks.
        /// </summary>
        private static Queue<TaskToRun> _tasksToRunQueue = new Queue<TaskToRun>();
        private static bool _isInitialized = false;

        #region IInitializable implementation

        public InitializePriority InitPriority { get { return InitializePriority.High; } }

        public bool IsInitialized { get { return _isInitialized; } }

        public void ExecuteOrEnqueueAction(Action action, bool runOnBackground = true)
        {
            if (_connectionManager.IsConnected)
            {
                // When connected, the action runs at once on the caller's thread, whatever
                // runOnBackground says.
                action();
            }
            else
            {
                lock (_tasksToRunQueueLocker)
                {
                    _tasksToRunQueue.Enqueue(new TaskToRun(action, runOnBackground));
                }
            }
        }

        public void RunTasks()
        {
            try
            {
                if (_tasksToRunQueue.Count > 0)
                {
                    Logger.Info("Починаємо виконання задач які очікували наявності з'єднання.");

                    while (_tasksToRunQueue.Count > 0)
                    {
                        lock (_tasksToRunQueueLocker)
                        {
                            // The task is removed before it runs, so a failing task is logged once
                            // and never retried.
                            var queuedTaskToRun = _tasksToRunQueue.Dequeue();

                            try
                            {
                                if (queuedTaskToRun.RunOnBackground)
                                {
                                    // Background tasks go to the thread pool, and continue skips
                                    // the inline call below. The action's own failures are
                                    // logged inside the work item.
                                    ThreadPool.QueueUserWorkItem(callBack =>
                                    {
                                        try
                                        {
                                            queuedTaskToRun.Action();
                                        }
                                        catch (Exception bgEx)
                                        {
                                            Logger.Error(bgEx.Message, bgEx);
                                        }
                                    });
                                    continue;
                                }
                                // This runs while the lock is held, so any ExecuteOrEnqueueAction
                                // call that needs to enqueue waits until the action returns.
                                queuedTaskToRun.Action();
                            }
                            catch (Exception ex)
                            {
                                // A failing task is logged and the loop moves on to the next one.
                                Logger.Error(ex.Message, ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        public bool Initialize()
        {
            _isInitialized = true;
            // Queued tasks run only when a ConnectionEstablished event arrives after this
            // subscription.
            _connectionManager.ConnectionEstablished += ConnectionEstablished;
            return true;
        }

        public void Uninitialize()
        {
            _isInitialized = false;
            _connectionManager.ConnectionEstablished -= ConnectionEstablished;
        }

        /// <summary>
        /// Runs on whatever thread raises the event.
        /// </summary>
        private void ConnectionEstablished(object sender, EventArgs e)
        {
            RunTasks();
        }

        #endregion

        #region Inner classes

        private class TaskToRun
        {
            public TaskToRun(Action action, bool runOnBackground)
            {
                Action = action;
                RunOnBackground = runOnBackground;
            }
            public bool RunOnBackground { get; set; } 
            public Action Action { get; set; }
        }

        #endregion
    }
}
