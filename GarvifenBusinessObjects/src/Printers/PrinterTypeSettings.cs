using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects.Printers
{
    [Serializable]
    public class PrinterTypeSettings : INotifyPropertyChanged

    {
        /// <summary>
        /// These field initializers set the defaults; unset XML elements keep them on
        /// deserialization.
        /// </summary>
        private string _lastUsedPrinter = string.Empty;
        private string _lastUsedPort = string.Empty;
        private string _type = PrinterType.Custom.ToString();
        private string _name = string.Empty;
        private string _port = "USB";
        private string _encoding = string.Empty;
        private bool _checkStatus = true;
        private bool _useCommands;
        private bool _cutAfterPrint;
        private bool _printAsImage;
        private int _charSize = 16;
        private int _printerMarginLeft;
        private int _printerMarginRight;
        private string _barcodeType = "128";

        public string LastUsedPrinter
        {
            get { return _lastUsedPrinter; }
            set
            {
                if (_lastUsedPrinter != value)
                {
                    _lastUsedPrinter = value;
                    NotifyPropertyChanged("LastUsedPrinter");
                }
            }
        }

        public string LastUsedPort
        {
            get { return _lastUsedPort; }
            set
            {
                if (_lastUsedPort != value)
                {
                    _lastUsedPort = value;
                    NotifyPropertyChanged("LastUsedPort");
                }
            }
        }

        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    NotifyPropertyChanged("Type");
                    // PrinterType and IsWindowsPrinter are derived from Type, so bindings to them
                    // must be notified here too.
                    NotifyPropertyChanged("PrinterType");
                    NotifyPropertyChanged("IsWindowsPrinter");
                }
            }
        }

        public string Name
        {
            // Name is exposed only for Windows printers and Port only for others, so the stored
            // value of the hidden one survives a type switch but reads as null.
            get { return IsWindowsPrinter ? _name : null; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public string Port
        {
            get { return IsWindowsPrinter ? null : _port; }
            set
            {
                if (_port != value)
                {
                    _port = value;
                    // PortName is derived from Port.
                    NotifyPropertyChanged("Port");
                    NotifyPropertyChanged("PortName");
                }
            }
        }

        public bool UseCommands
        {
            get { return _useCommands; }
            set
            {
                if (_useCommands != value)
                {
                    _useCommands = value;
                    NotifyPropertyChanged("UseCommands");
                }
            }
        }

        public bool CutAfterPrint
        {
            get { return _cutAfterPrint; }
            set
            {
                if (_cutAfterPrint != value)
                {
                    _cutAfterPrint = value;
                    NotifyPropertyChanged("CutAfterPrint");
                }
            }
        }

        public bool PrintAsImage
        {
            get { return _printAsImage; }
            set
            {
                if (_printAsImage != value)
                {
                    _printAsImage = value;
                    NotifyPropertyChanged("PrintAsImage");
                }
            }
        }

        public string Encoding
        {
            get { return _encoding; }
            set
            {
                if (_encoding != value)
                {
                    _encoding = value;
                    NotifyPropertyChanged("Encoding");
                }
            }
        }

        public bool CheckStatus
        {
            get { return _checkStatus; }
            set
            {
                if (_checkStatus != value)
                {
                    _checkStatus = value;
                    NotifyPropertyChanged("CheckStatus");
                }
            }
        }

        public int CharSize
        {
            get { return _charSize; }
            set
            {
                if (_charSize != value)
                {
                    _charSize = value;
                    NotifyPropertyChanged("CharSize");
                }
            }
        }

        public int PrinterMarginLeft
        {
            // Margins apply only when printing as an image; otherwise they read as 0 while the
            // stored value is kept.
            get { return PrintAsImage ? _printerMarginLeft : 0; }
            set
            {
                if (_printerMarginLeft != value)
                {
                    _printerMarginLeft = value;
                    NotifyPropertyChanged("PrinterMarginLeft");
                }
            }
        }

        public int PrinterMarginRight
        {
            get { return PrintAsImage ? _printerMarginRight : 0; }
            set
            {
                if (_printerMarginRight != value)
                {
                    _printerMarginRight = value;
                    NotifyPropertyChanged("PrinterMarginRight");
                }
            }
        }

        public string BarcodeType
        {
            get { return _barcodeType; }
            set
            {
                if (_barcodeType != value)
                {
                    _barcodeType = value;
                    NotifyPropertyChanged("BarcodeType");
                }
            }
        }

        [XmlIgnore]
        public bool IsWindowsPrinter => PrinterType == PrinterType.WindowsPrinter;

        [XmlIgnore]
        public PrinterType PrinterType
        {
            get
            {
                var printerType = PrinterType.Custom;
                if (!string.IsNullOrEmpty(Type))
                {
                    // Enum.Parse throws on a string that is not a member name and is
                    // case-sensitive; an empty Type falls back to Custom.
                    printerType = (PrinterType)Enum.Parse(typeof(PrinterType), Type);
                }

                return printerType;
            }
        }

        [XmlIgnore]
        public PrinterType LastUsedPrinterType
        {
            get
            {
                var printerType = PrinterType.Unknown;
                if (!string.IsNullOrEmpty(LastUsedPrinter))
                {
                    // An empty value gives Unknown; an unparsable one throws.
                    printerType = (PrinterType)Enum.Parse(typeof(PrinterType), LastUsedPrinter);
                }

                return printerType;
            }
        }

        [XmlIgnore]
        public string PortName => GetPortName(Port);

        [XmlIgnore]
        public string LastUsedPortName => GetPortName(LastUsedPort);

        private static string GetPortName(string portName)
        {
            if (string.IsNullOrEmpty(portName))
            {
                return null;
            }

            // "Auto" means no fixed port and gives null; colons are stripped, e.g. "COM3:" becomes
            // "COM3".
            return !portName.Equals("Auto") ? portName.Replace(@":", string.Empty) : null;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string nameValue)
        {
            // The handler is copied by the null-conditional, so a concurrent unsubscribe cannot
            // cause a null call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameValue));
        }
    }
}
