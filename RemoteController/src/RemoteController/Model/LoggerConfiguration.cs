using System;

namespace RemoteController.Model {
    /// <summary>
    /// Periods are in months; null means the value was not given.
    /// </summary>
    [Serializable]
    public class LoggerConfiguration {
        public Int32? CleanLogsEveryMonthPeriod { get; set; }
        public Int32? CleanDbLogsEveryMonthPeriod { get; set; }
        public Boolean? DbLoggerEnabled { get; set; }
        public Int32? DbLoggerBufferSize { get; set; }
        public Boolean? EnableLogUsedRam { get; set; }
        /// <summary>
        /// Paired with EnableLogUsedRam; the interval unit is not stated here.
        /// </summary>
        public Int32? LogUsedRamInterval { get; set; }

		public LoggerConfiguration() {
		}
	}
}
