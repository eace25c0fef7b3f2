using System.ComponentModel;
using Interfaces.BarcodeReader.Enums;
using SettingsConfig.Annotations;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// Settings for an attached barcode scanner, bound to the interface. Every setter returns early
  /// when the value is unchanged, so PropertyChanged fires only on a real change and a binding that
  /// writes back the same value does not loop.
  /// </summary>
  public class BarcodeReaderSettings : INotifyPropertyChanged
  {
    private bool _useBarcodeReader;
    private BeepVolume _beepVolume;
    private ConvertCase _convertCase;
    private ParityCheck _parityCheck;
    private DataBits _dataBits;
    private StopBits _stopBits;
    private USBCountryKeyboardType _uSBCountryKeyboardType;
    private Illumination _illumination;
    private bool _transmitProgrammingBarcodeData;
    private BeepVolume _goodReadVoicePromptVolume;
    private AreaDecoding _areaDecoding;

    /// <summary>
    /// Fields without an initializer start at the type default: false for bools and the zero-valued
    /// member for each enum.
    /// </summary>
    public bool UseBarcodeReader
    {
      get
      {
        return _useBarcodeReader;
      }
      set
      {
        if (_useBarcodeReader == value)
          return;
        _useBarcodeReader = value;
        // The string passed must match the property name exactly, or bound views listening for
        // this property are never told of the change.
        NotifyPropertyChanged("UseBarcodeReader");
      }
    }


    /// <summary>
    /// Defaults to true, so a repeated read of one barcode is held back by
    /// TimeoutBetweenDecodesSameBarcode unless this is switched off.
    /// </summary>
    private bool _enableTimeoutBetweenSameDecodes = true;
    public bool EnableTimeoutBetweenSameDecodes
    {
      get
      {
        return _enableTimeoutBetweenSameDecodes;
      }
      set
      {
        if (_enableTimeoutBetweenSameDecodes == value)
          return;
        _enableTimeoutBetweenSameDecodes = value;
        NotifyPropertyChanged("EnableTimeoutBetweenSameDecodes");
      }
    }

    /// <summary>
    /// Backed by _powerOnBeep, declared further down with a default of true.
    /// </summary>
    public bool PowerOnBeep
    {
      get
      {
        return _powerOnBeep;
      }
      set
      {
        if (_powerOnBeep == value)
          return;
        _powerOnBeep = value;
        NotifyPropertyChanged("PowerOnBeep");
      }
    }


    /// <summary>
    /// The field initializers here define a fresh object's state, so changing one changes what a
    /// new settings object starts with.
    /// </summary>
    private BeepType _beepType = BeepType.TwentySevenHundred;
    public BeepType BeepType
    {
      get
      {
        return _beepType;
      }
      set
      {
        if (_beepType == value)
          return;
        _beepType = value;
        NotifyPropertyChanged("BeepType");
      }
    }

    public BeepVolume BeepVolume
    {
      get
      {
        return _beepVolume;
      }
      set
      {
        if (_beepVolume == value)
          return;
        _beepVolume = value;
        NotifyPropertyChanged("BeepVolume");
      }
    }

    private Sensitivity _sensitivity = Sensitivity.Eight;
    public Sensitivity Sensitivity
    {
      get
      {
        return _sensitivity;
      }
      set
      {
        if (_sensitivity == value)
          return;
        _sensitivity = value;
        NotifyPropertyChanged("Sensitivity");
      }
    }

    public ConvertCase ConvertCase
    {
      get
      {
        return _convertCase;
      }
      set
      {
        if (_convertCase == value)
          return;
        _convertCase = value;
        NotifyPropertyChanged("ConvertCase");
      }
    }

    public ParityCheck ParityCheck
    {
      get
      {
        return _parityCheck;
      }
      set
      {
        if (_parityCheck == value)
          return;
        _parityCheck = value;
        NotifyPropertyChanged("ParityCheck");
      }
    }

    public DataBits DataBits
    {
      get
      {
        return _dataBits;
      }
      set
      {
        if (_dataBits == value)
          return;
        _dataBits = value;
        NotifyPropertyChanged("DataBits");
      }
    }

    public StopBits StopBits
    {
      get
      {
        return _stopBits;
      }
      set
      {
        if (_stopBits == value)
          return;
        _stopBits = value;
        NotifyPropertyChanged("StopBits");
      }
    }

    /// <summary>
    /// Defaults to 5000 and is a uint, so a negative value cannot be stored; no upper bound is
    /// enforced here.
    /// </summary>
    private uint _decodeSessionTimeout = 5000;
    public uint DecodeSessionTimeout
    {
      get
      {
        return _decodeSessionTimeout;
      }
      set
      {
        if (_decodeSessionTimeout == value)
          return;
        _decodeSessionTimeout = value;
        NotifyPropertyChanged("DecodeSessionTimeout");
      }
    }

    /// <summary>
    /// The two gaps default to 200 and 3000 so the same barcode is held back much longer than a
    /// different one. As ushort neither can exceed 65535.
    /// </summary>
    private ushort _timeoutBetweenDecodes = 200;
    private ushort _timeoutBetweenDecodesSameBarcode = 3000;
    public ushort TimeoutBetweenDecodes
    {
      get
      {
        return _timeoutBetweenDecodes;
      }
      set
      {
        if (_timeoutBetweenDecodes == value)
          return;
        _timeoutBetweenDecodes = value;
        NotifyPropertyChanged("TimeoutBetweenDecodes");
      }
    }

    public ushort TimeoutBetweenDecodesSameBarcode
    {
      get
      {
        return _timeoutBetweenDecodesSameBarcode;
      }
      set
      {
        if (_timeoutBetweenDecodesSameBarcode == value)
          return;
        _timeoutBetweenDecodesSameBarcode = value;
        NotifyPropertyChanged("TimeoutBetweenDecodesSameBarcode");
      }
    }

    public USBCountryKeyboardType USBCountryKeyboardType
    {
      get
      {
        return _uSBCountryKeyboardType;
      }
      set
      {
        if (_uSBCountryKeyboardType == value)
          return;
        _uSBCountryKeyboardType = value;
        NotifyPropertyChanged("USBCountryKeyboardType");
      }
    }

    public Illumination Illumination
    {
      get
      {
        return _illumination;
      }
      set
      {
        if (_illumination == value)
          return;
        _illumination = value;
        NotifyPropertyChanged("Illumination");
      }
    }
    /// <summary>
    /// Backing fields for properties declared below; their initializers set the defaults of those
    /// properties.
    /// </summary>
    private bool _enableGoodReadBeep = true;
    private bool _powerOnBeep = true;
    private Modes _scanerMode = Modes.SingleTriggerMode;
    /// <summary>
    /// The four area bounds are bytes, so 0 to 255 is all the type allows; no check keeps top below
    /// bottom or left below right. Defaults 40/60 on each axis mark a centred window.
    /// </summary>
    private byte _topAreaDecoding = 40;
    private byte _bottomAreaDecoding = 60;
    private byte _leftAreaDecoding = 40;
    private byte _rightAreaDecoding = 60;
    private bool _enable1DSymbologies = true;
    private bool _enable2DSymbologies = true;
    private bool _enableVideoReverse;


    public bool TransmitProgrammingBarcodeData
    {
      get
      {
        return _transmitProgrammingBarcodeData;
      }
      set
      {
        if (_transmitProgrammingBarcodeData == value)
          return;
        _transmitProgrammingBarcodeData = value;
        NotifyPropertyChanged("TransmitProgrammingBarcodeData");
      }
    }

    public BeepVolume GoodReadVoicePromptVolume
    {
      get
      {
        return _goodReadVoicePromptVolume;
      }
      set
      {
        if (_goodReadVoicePromptVolume == value)
          return;
        _goodReadVoicePromptVolume = value;
        NotifyPropertyChanged("GoodReadVoicePromptVolume");
      }
    }

    /// <summary>
    /// The property name keeps the spelling "Scaner"; renaming it changes the notified name too and
    /// breaks bindings that use the old one.
    /// </summary>
    public Modes ScanerMode
    {
      get
      {
        return _scanerMode;
      }
      set
      {
        if (_scanerMode == value)
          return;
        _scanerMode = value;
        NotifyPropertyChanged("ScanerMode");
      }
    }

    public AreaDecoding AreaDecoding
    {
      get
      {
        return _areaDecoding;
      }
      set
      {
        if (_areaDecoding == value)
          return;
        _areaDecoding = value;
        NotifyPropertyChanged("AreaDecoding");
      }
    }

    /// <summary>
    /// Stored as given; nothing here compares it with BottomAreaDecoding.
    /// </summary>
    public byte TopAreaDecoding
    {
      get
      {
        return _topAreaDecoding;
      }
      set
      {
        if (_topAreaDecoding == value)
          return;
        _topAreaDecoding = value;
        NotifyPropertyChanged("TopAreaDecoding");
      }
    }

    public byte BottomAreaDecoding
    {
      get
      {
        return _bottomAreaDecoding;
      }
      set
      {
        if (_bottomAreaDecoding == value)
          return;
        _bottomAreaDecoding = value;
        NotifyPropertyChanged("BottomAreaDecoding");
      }
    }

    public byte LeftAreaDecoding
    {
      get
      {
        return _leftAreaDecoding;
      }
      set
      {
        if (_leftAreaDecoding == value)
          return;
        _leftAreaDecoding = value;
        NotifyPropertyChanged("LeftAreaDecoding");
      }
    }

    public byte RightAreaDecoding
    {
      get
      {
        return _rightAreaDecoding;
      }
      set
      {
        if (_rightAreaDecoding == value)
          return;
        _rightAreaDecoding = value;
        NotifyPropertyChanged("RightAreaDecoding");
      }
    }

    /// <summary>
    /// Both symbology groups default to enabled; nothing here stops both being turned off together.
    /// </summary>
    public bool Enable1DSymbologies
    {
      get
      {
        return _enable1DSymbologies;
      }
      set
      {
        if (_enable1DSymbologies == value)
          return;
        _enable1DSymbologies = value;
        NotifyPropertyChanged("Enable1DSymbologies");
      }
    }

    public bool Enable2DSymbologies
    {
      get
      {
        return _enable2DSymbologies;
      }
      set
      {
        if (_enable2DSymbologies == value)
          return;
        _enable2DSymbologies = value;
        NotifyPropertyChanged("Enable2DSymbologies");
      }
    }


    public bool EnableVideoReverse
    {
      get
      {
        return _enableVideoReverse;
      }
      set
      {
        if (_enableVideoReverse == value)
          return;
        _enableVideoReverse = value;
        NotifyPropertyChanged("EnableVideoReverse");
      }
    }
    public bool EnableGoodReadBeep
    {
      get
      {
        return _enableGoodReadBeep;
      }
      set
      {
        if (_enableGoodReadBeep == value)
          return;
        _enableGoodReadBeep = value;
        NotifyPropertyChanged("EnableGoodReadBeep");
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Protected and virtual so a subclass can override how changes are announced; the
    /// null-conditional call means raising with no subscribers does nothing.
    /// </summary>
    [NotifyPropertyChangedInvocator]
    protected virtual void NotifyPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

  }


}
