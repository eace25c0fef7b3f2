using System;
using System.ComponentModel;
using SettingsConfig.Annotations;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// Serializable so the settings can be written and read back as a whole; property names double as
  /// notification names, misspellings included.
  /// </summary>
  [Serializable]
  public class ImageCacheSettings : INotifyPropertyChanged
  {
    /// <summary>
    /// Defaults to 300 for the check and 1200 for invalidation, so one invalidation interval spans
    /// four checks. No lower bound is enforced.
    /// </summary>
    private int checkInteval = 300;

    public int CheckInteval
    {
      get { return checkInteval; }
      set
      {
        if (value != checkInteval)
        {
          checkInteval = value;
          NotifyPropertyChanged("CheckInteval");
        }
      }
    }

    private int invalidateInterval = 1200;

    public int InvalidateInterval
    {
      get { return invalidateInterval; }
      set
      {
        if (value != invalidateInterval)
        {
          invalidateInterval = value;
          NotifyPropertyChanged("InvalidateInterval");
        }
      }
    }

    private int invalidationLimit = 200;

    public int InvalidationLimit
    {
      get { return invalidationLimit; }
      set
      {
        if (value != invalidationLimit)
        {
          invalidationLimit = value;
          NotifyPropertyChanged("InvalidationLimit");
        }
      }
    }

    private bool useInvalidationLimit = true;

    /// <summary>
    /// These two flags use plain auto-style accessors and raise no PropertyChanged, so bound views
    /// do not see their changes.
    /// </summary>
    public bool UseInvalidationInverval { get => useInvalidationInverval; set => useInvalidationInverval = value; }
    public bool UseInvalidationLimit { get => useInvalidationLimit; set => useInvalidationLimit = value; }

    private bool useInvalidationInverval;
    public event PropertyChangedEventHandler PropertyChanged;

    [NotifyPropertyChangedInvocator]
    private void NotifyPropertyChanged(string nameValue)
    {
      // Copying the handler first keeps a subscriber removed on another thread from nulling it
      // between check and call.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, new PropertyChangedEventArgs(nameValue));
    }
  }
}
