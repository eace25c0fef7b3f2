using System;

namespace RemoteController.Model {
    /// <summary>
    /// Every member is nullable, so null means the value was not given; the type and port strings
    /// are taken as they stand.
    /// </summary>
    [Serializable]
    public class DeviceConfiguration {
        public String DispenserType { get; set; }
        public String DispenserPort { get; set; }
        public String CardReaderUrl { get; set; }
        public Boolean? UseNfcReader { get; set; }
        public Boolean? UseCoinAcceptor { get; set; }
        public Boolean? UseBarcodeScanner { get; set; }
        public String BarcodeReaderPort { get; set; }
        public Boolean? UsePosTerminal { get; set; }
        public Boolean? EnablePosLogs { get; set; }
        public Boolean? EnableAutoSettlement { get; set; }
        /// <summary>
        /// Unit is minutes, kept apart from the time of day in AutoSettlementTime.
        /// </summary>
        public Int32? AutoSettlementPeriodMinutes { get; set; }
        public Int32? WaitOperationTimeoutSeconds { get; set; }
        public TimeSpan? AutoSettlementTime { get; set; }

        /// <summary>
        /// Delay in milliseconds; the other timeout here is in seconds.
        /// </summary>
        public Int32? PosCommandDelayMilliseconds { get; set; }

		public DeviceConfiguration() {
		}
	}
}
