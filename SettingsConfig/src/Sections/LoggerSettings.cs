using System.ComponentModel;
using SettingsConfig.Annotations;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// Log retention and logging switches. The two cleanup periods clamp low values in their setters
  /// instead of rejecting them.
  /// </summary>
  public class LoggerSettings: INotifyPropertyChanged
  {
    private int _cleanLogsEveryMonthPeriod = 6;
    public int CleanLogsEveryMonthPeriod
    {
      get
      {
        return _cleanLogsEveryMonthPeriod;
      }
      set
      {
        // Anything below 1, including zero and negatives, becomes 1, so cleaning never runs with a
        // period under a month. Setting 0 while the value is already 1 notifies nothing.
        value = value < 1 ? 1 : value;
        if (_cleanLogsEveryMonthPeriod == value)
          return;
        _cleanLogsEveryMonthPeriod = value;
        OnPropertyChanged("CleanLogsEveryMonthPeriod");
      }
    }

    private int _cleanDbLogsEveryMonthPeriod = 3;
    public int CleanDbLogsEveryMonthPeriod
    {
      get
      {
        return _cleanDbLogsEveryMonthPeriod;
      }
      set
      {
        // DB log cleanup is clamped to at least 3; setting 1 stores 3. The default 3 is the
        // smallest value it can hold.
        value = value < 3 ? 3 : value;
        if (_cleanDbLogsEveryMonthPeriod == value)
          return;
        _cleanDbLogsEveryMonthPeriod = value;
        OnPropertyChanged("CleanDbLogsEveryMonthPeriod");
      }
    }

    private bool _dbLoggerEnabled;
    public bool DbLoggerEnabled
    {
      get
      {
        return _dbLoggerEnabled;
      }
      set
      {
        if (_dbLoggerEnabled == value)
          return;
        _dbLoggerEnabled = value;
        OnPropertyChanged("DbLoggerEnabled");
      }
    }

    /// <summary>
    /// No clamp here: zero or negative buffer sizes are stored as given.
    /// </summary>
    private int _dbLogsBufferSize = 1;
    public int DbLoggerBufferSize
    {
      get
      {
        return _dbLogsBufferSize;
      }
      set
      {
        if (_dbLogsBufferSize == value)
          return;
        _dbLogsBufferSize = value;
        OnPropertyChanged("DbLoggerBufferSize");
      }
    }

    private bool _enableLogUsedRam = true;
    public bool EnableLogUsedRam
    {
      get
      {
        return _enableLogUsedRam;
      }
      set
      {
        if (_enableLogUsedRam == value)
          return;
        _enableLogUsedRam = value;
        OnPropertyChanged("EnableLogUsedRam");
      }
    }

    /// <summary>
    /// No lower bound is enforced, unlike the cleanup periods.
    /// </summary>
    private int _logUsedRamInterval = 1;
    public int LogUsedRamInterval
    {
      get
      {
        return _logUsedRamInterval;
      }
      set
      {
        if (_logUsedRamInterval == value)
          return;
        _logUsedRamInterval = value;
        OnPropertyChanged("LogUsedRamInterval");
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged(string propertyName)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
