using System;

namespace Interfaces.Modules
{
    /// <summary>
    /// Runs the action now when connected, otherwise queues it.
    /// </summary>
    public interface IConnectionActionQueue : IInitializable
    {
        /// <summary>
        /// By default the action runs on a background thread.
        /// </summary>
        void ExecuteOrEnqueueAction(Action action, bool runOnBackground = true);
    }
}
