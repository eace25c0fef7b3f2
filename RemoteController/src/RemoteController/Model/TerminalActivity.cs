using System;

namespace RemoteController.Model {

    /// <summary>
    /// The two time spans are times of day for the shutdown event window.
    /// </summary>
    [Serializable]
    public class TerminalActivity {
        public Boolean? ShutDownEventEnabled { get; set; }
        /// <summary>
        /// Separate from ShutDownEventEnabled; both flags are kept.
        /// </summary>
        public Boolean? ShutDownEnabled { get; set; }
        public TimeSpan? ShutDownEventTime { get; set; }
        public TimeSpan? ShutDownEventEndTime { get; set; }

        public TerminalActivity() {
        }
    }
}
