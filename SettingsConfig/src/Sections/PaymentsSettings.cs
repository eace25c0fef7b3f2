using System;
using System.ComponentModel;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// Serializable payment options; changes notify through PropertyChanged like the other sections.
  /// </summary>
  [Serializable]
  public class PaymentsSettings : INotifyPropertyChanged
  {
    /// <summary>
    /// Defaults to true, so unsent payments go out before validation unless this is turned off.
    /// </summary>
    private bool _needToSendUndeliveredPaymentsBeforeValidation = true;
    /// <summary>
    /// Defaults to 2048; any int is accepted, with no check that the size suits the signing
    /// algorithm in use.
    /// </summary>
    private int _paymentSignKeySize = 2048;
    public bool NeedToSendUndeliveredPaymentsBeforeValidation
    {
      get
      {
        return _needToSendUndeliveredPaymentsBeforeValidation;
      }
      set
      {
        if (_needToSendUndeliveredPaymentsBeforeValidation == value)
          return;
        _needToSendUndeliveredPaymentsBeforeValidation = value;
        NotifyPropertyChanged("NeedToSendUndeliveredPaymentsBeforeValidation");
      }
    }
    public int PaymentSignKeySize
    {
      get
      {
        return _paymentSignKeySize;
      }
      set
      {
        if (_paymentSignKeySize == value)
          return;
        _paymentSignKeySize = value;
        NotifyPropertyChanged("PaymentSignKeySize");
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    private void NotifyPropertyChanged(string nameValue)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameValue));
    }
  }
}
