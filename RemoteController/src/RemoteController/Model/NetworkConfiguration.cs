using System;

namespace RemoteController.Model {

    /// <summary>
    /// The server's connection settings; a null value leaves the local one unchanged. Names match
    /// SettingsConfig.Sections.NetworkSettings.
    /// </summary>
    [Serializable]
    public class NetworkConfiguration {
        public Int32? RetryCount { get; set; }
        public Boolean? EnableRouteUpdating { get; set; }
        public Boolean? EnableModemReset { get; set; }
        public Int32? ResetConnectionTimeout { get; set; }
        public Int32? BalanceCheckInterval { get; set; }
        public Boolean? NeedGetPhoneNumberFromOperator { get; set; }
    }
}
