using System;

namespace RemoteController.Model {
    /// <summary>
    /// Port and flags may each be null when not set.
    /// </summary>
    [Serializable]
	public class PrinterTypeSettings {
        public String Port { get; set; }
        public Boolean? UseCommands { get; set; }
        public Boolean? CutAfterPrint { get; set; }
        public Boolean? PrintAsImage { get; set; }
        public Boolean? CheckStatus { get; set; }
        /// <summary>
        /// Margins and character size are plain integers with no range enforced here.
        /// </summary>
        public Int32? CharSize { get; set; }
        public Int32? PrinterMarginLeft { get; set; }
        public Int32? PrinterMarginRight { get; set; }

        public PrinterTypeSettings() {
		}
	}
}
