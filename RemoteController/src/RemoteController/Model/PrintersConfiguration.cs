using System;
using SettingsConfig.Sections;
using Gma.QrCodeNet.Encoding;

namespace RemoteController.Model {
    /// <summary>
    /// Nullable members let an unset value be told apart from false or zero.
    /// </summary>
    [Serializable]
    public class PrintersConfiguration {
        public PrinterTypeSettings Printer { get; set; }
        public Boolean? WorkWithoutPrinter { get; set; }
        public Boolean? UsePrinterManager { get; set; }
        public Int32? EncashCheckCount { get; set; }
        /// <summary>
        /// Declared nullable, so null stands for no check type chosen.
        /// </summary>
        public EncashmentCheckType? EncashmentCheckType { get; set; }
        /// <summary>
        /// Uses the QrCode.Net error correction level type directly, so that library is needed to
        /// load this class.
        /// </summary>
        public ErrorCorrectionLevel? QrErrorCorrectionLevel { get; set; }
        public Boolean? ShowAddPrintersButtons { get; set; }

        /// <summary>
        /// Печатать как BMP картинки.
        /// </summary>
        public Boolean? PrintAsRasterImage { get; set; }

		public PrintersConfiguration() {
		}
	}
}
