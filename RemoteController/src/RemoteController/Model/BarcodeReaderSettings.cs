using System;
using Interfaces.BarcodeReader.Enums;

namespace RemoteController.Model {
    /// <summary>
    /// Enum members come from the barcode reader interface enums; null leaves the device setting
    /// unset.
    /// </summary>
    [Serializable]
    public class BarcodeReaderSettings {    
        public Boolean? UseBarcodeReader { get; set; }
        public Boolean? EnableTimeoutBetweenSameDecodes { get; set; }
        public Boolean? PowerOnBeep { get; set; }
        public Boolean? EnableGoodReadBeep { get; set; }
        public BeepType? BeepType { get; set; }
        public BeepVolume? BeepVolume { get; set; }
        public ConvertCase? ConvertCase { get; set; }
        public ParityCheck? ParityCheck { get; set; }
        public DataBits? DataBits { get; set; }
        public StopBits? StopBits { get; set; }
        /// <summary>
        /// Unsigned types, so negative values cannot be held.
        /// </summary>
        public UInt32? DecodeSessionTimeout { get; set; }
        public UInt16? TimeoutBetweenDecodes { get; set; }
        /// <summary>
        /// Used with EnableTimeoutBetweenSameDecodes for repeats of one barcode.
        /// </summary>
        public UInt16? TimeoutBetweenDecodesSameBarcode { get; set; }
        public USBCountryKeyboardType? USBCountryKeyboardType { get; set; }
        public Illumination? Illumination { get; set; }
        public Sensitivity? Sensitivity { get; set; }
        public Boolean? TransmitProgrammingBarcodeData { get; set; }

        /// <summary>
        /// громкость голосового приглашения для хорошо распознанной метки
        /// </summary>
        public BeepVolume? GoodReadVoicePromptVolume { get; set; }
        /// <summary>
        /// The mode type is named Modes and the member ScanerMode, spelled as they stand.
        /// </summary>
        public Modes? ScanerMode { get; set; }
        /// <summary>
        /// The four area bounds below are Byte, which holds 0 to 255, while 0 to 100 is the stated
        /// range; nothing here enforces it.
        /// </summary>
        public AreaDecoding? AreaDecoding { get; set; }

        /// <summary>
        /// Декодирование от верхней границы считывания кода. Минимум 0, максимум 100.
        /// </summary>
        public Byte? TopAreaDecoding { get; set; }

        /// <summary>
        /// Декодирование до нижней границы считывания кода. Минимум 0, максимум 100.
        /// </summary>
        public Byte? BottomAreaDecoding { get; set; }

        /// <summary>
        /// Декодирование от левой границы считывания кода. Минимум 0, максимум 100.
        /// </summary>
        public Byte? LeftAreaDecoding { get; set; }

        /// <summary>
        /// Еекодирование до правой границы считывания кода. Минимум 0, максимум 100.
        /// </summary>
        public Byte? RightAreaDecoding { get; set; }

        /// <summary>
        /// Включить декодирование 1D-кода.
        /// </summary>
        public Boolean? Enable1DSymbologies { get; set; }

        /// <summary>
        /// Включить декодирование 2D-кода.
        /// </summary>
        public Boolean? Enable2DSymbologies { get; set; }

        /// <summary>
        /// Включить реверсное декодирование.
        /// </summary>
        public Boolean? EnableVideoReverse { get; set; }
        
        public BarcodeReaderSettings() {
        }
    }
}
