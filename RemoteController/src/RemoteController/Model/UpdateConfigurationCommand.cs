using System;

namespace RemoteController.Model {

    /// <summary>
    /// Arguments (JSON) of the server's "update the kiosk's configuration" command: the user who
    /// sent it and the settings sections to change.
    /// </summary>
    [Serializable]
    public class UpdateConfigurationCommand {
        public Int32? UserId { get; set; }
        public UiConfiguration UiConfiguration { get; set; }
        public NetworkConfiguration NetworkConfiguration { get; set; }
        public LoggerConfiguration LoggerConfiguration { get; set; }
        public ValidatorConfiguration ValidatorConfiguration { get; set; }
        public DeviceConfiguration DeviceConfiguration { get; set; }
        public PrintersConfiguration PrintersConfiguration { get; set; }
        public PaymentsSettings PaymentsSettings { get; set; }
        public TerminalActivity TerminalActivity { get; set; }
        public StatisticsSettings StatisticsSettings { get; set; }
        public BarcodeReaderSettings BarcodeReaderSettings { get; set; }
        public ServiceMenuSettings ServiceMenuSettings { get; set; }
    }
}
