/*
 * Holds validator-related settings for serialization and binding. Each setter returns early when
 * the value is unchanged; otherwise it stores the value and raises PropertyChanged with the
 * property's name, so bound views refresh only on real changes.
 */
using System;
using System.ComponentModel;

namespace SettingsConfig.Sections
{
	[Serializable]
	public class ValidatorSettings : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field for AllowWorkWithOutValidator, declared apart from its property; defaults
		/// to false.
		/// </summary>
		private bool _allowWorkWithOutValidator;

		private string _selectedValidator;

		public string SelectedValidator
		{
			get { return _selectedValidator; }
			set
			{
				// String equality compares text, so assigning an equal string raises nothing,
				// while null and empty count as different.
				if (_selectedValidator == value)
					return;

				_selectedValidator = value;

				NotifyPropertyChanged("SelectedValidator");
			}
		}

		private bool _secureMode;

		public bool SecureMode
		{
			get { return _secureMode; }
			set
			{
				if (_secureMode == value)
					return;

				_secureMode = value;

				NotifyPropertyChanged("SecureMode");
			}
		}

		/// <summary>
		/// Default 1000; the setter accepts any int, including zero or negative values.
		/// </summary>
		private int _casetteCapacity = 1000;

		public int CasetteCapacity
		{
			get { return _casetteCapacity; }
			set
			{
				if (_casetteCapacity == value)
					return;

				_casetteCapacity = value;

				NotifyPropertyChanged("CasetteCapacity");
			}
		}

	    /// <summary>
	    /// Defaults of 200 and 30 apply until a loaded value replaces them; neither setter checks a
	    /// range.
	    /// </summary>
	    private int _flDelay = 200;
        public int FlDelay
        {
            get { return _flDelay; }
            set
            {
                if (_flDelay == value)
                    return;

                _flDelay = value;

                NotifyPropertyChanged("FlDelay");
            }
        }

        private int _jammDelay = 30;
        public int JammDelay
	    {
	        get { return _jammDelay; }
	        set
	        {
	            if (_jammDelay == value)
	                return;

	            _jammDelay = value;

	            NotifyPropertyChanged("JammDelay");
	        }
	    }

		public bool AllowWorkWithOutValidator
		{
			get
			{
				return _allowWorkWithOutValidator;
			}
			set
			{
				if (_allowWorkWithOutValidator == value)
					return;

				_allowWorkWithOutValidator = value;

				NotifyPropertyChanged("AllowWorkWithOutValidator");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Checks for subscribers first, so setters work on an instance with no bindings.
		/// </summary>
		private void NotifyPropertyChanged(string nameValue)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(nameValue));
		}
	}
}
