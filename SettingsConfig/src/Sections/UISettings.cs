/*
 * Holds display and UI behaviour settings for XML serialization and data binding; each setter
 * stores the new value and raises PropertyChanged with the property's name, usually only when it
 * differs. Several properties are derived views excluded from XML: the light-theme times wrap
 * stored minute counts as TimeSpans, and the resolution width, height and bit depth edit the
 * nested DisplayResolution in place and also announce MainDisplayResolution. The two ...Specified
 * properties make XmlSerializer write the monitor positions only in certain monitor setups. A few
 * setters enforce rules: wide format turns full screen off, shift size is forced even and clamped,
 * and the hang-monitoring waits have upper limits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SettingsConfig.Sections
{
	/// <summary>
	/// Field initializers supply the defaults, which stay in effect when the XML omits an element,
	/// because XmlSerializer only sets the elements it finds.
	/// </summary>
	[Serializable]
	public class UISettings : INotifyPropertyChanged
	{
		private bool _advertisementPlayerEnabled = false;
		public bool AdvertisementPlayerEnabled
		{
			get { return _advertisementPlayerEnabled; }
			set
			{
				if (_advertisementPlayerEnabled != value)
				{
					_advertisementPlayerEnabled = value;
					NotifyPropertyChanged("AdvertisementPlayerEnabled");
				}
			}
		}

		private string _advertisementPlayerMonitor = string.Empty;
		public string AdvertisementPlayerMonitor
		{
			get { return _advertisementPlayerMonitor; }
			set
			{
				if (_advertisementPlayerMonitor != value)
				{
					_advertisementPlayerMonitor = value;
					NotifyPropertyChanged("AdvertisementPlayerMonitor");
				}
			}
		}

		/// <summary>
		/// Backing fields for properties declared further down; _language starts as null.
		/// </summary>
		private bool _onlyOneMonitor = false;
		private bool _showMousePointer = true;

		private bool _disableAutoSkinSwitching;
		private bool _showUids;
		private string _language;
		/// <summary>
		/// Bounds for ShiftScreenContentSize (2 to 20) and ceilings for the two hang-monitoring
		/// waits (360 and 120).
		/// </summary>
		private const int _shiftScreenContentSizeMax = 20;
		private const int _shiftScreenContentSizeMin = 2;
		private const int _hangMonitoringIntervalCheckMin = 2;
		private const int _hangMonitoringIntervalWaitDefalutPageMax = 360;
		private const int _hangMonitoringIntervalUiThreadWaitMax = 120;

		private bool _wideFormatMonitor = false;
		public bool WideFormatMonitor
		{
			get { return _wideFormatMonitor; }
			set
			{
				if (_wideFormatMonitor != value)
				{
					_wideFormatMonitor = value;
					// Turning wide format on forces FullScreenMode off, which raises the
					// FullScreenMode notification before the WideFormatMonitor one. Turning wide
					// format off leaves FullScreenMode as it is.
					if (_wideFormatMonitor)
					{
						FullScreenMode = false;
					}
					NotifyPropertyChanged("WideFormatMonitor");
				}
			}
		}

		private bool _fullScreenMode = false;
		public bool FullScreenMode
		{
			get { return _fullScreenMode; }
			set
			{
				if (_fullScreenMode != value)
				{
					_fullScreenMode = value;
					NotifyPropertyChanged("FullScreenMode");
				}
			}
		}

		/// <summary>
		/// Default table with two entries. The list is returned directly, so callers edit this same
		/// instance, and it is never written to XML.
		/// </summary>
		private List<Location> _transitionTable = new List<Location>
		{
			new Location(Position.Bottom, Position.Top),
			new Location(Position.Top, Position.Bottom)
		};

		[XmlIgnore]
		public List<Location> TransitionTable
		{
			get { return _transitionTable; }
		}
		public bool OnlyOneMonitor
		{
			get { return _onlyOneMonitor; }
			set
			{
				if (_onlyOneMonitor != value)
				{
					_onlyOneMonitor = value;
					NotifyPropertyChanged("OnlyOneMonitor");
				}
			}
		}

		public bool ShowMousePointer
		{
			get { return _showMousePointer; }
			set
			{
				if (_showMousePointer != value)
				{
					_showMousePointer = value;
					NotifyPropertyChanged("ShowMousePointer");
				}
			}
		}

		private Position _mainMonitorPosition = Position.Top;
		public Position MainMonitorPosition
		{
			get { return _mainMonitorPosition; }
			set
			{
				_mainMonitorPosition = value;
				NotifyPropertyChanged("MainMonitorPosition");
			}
		}

		/// <summary>
		/// XmlSerializer's XxxSpecified convention: MainMonitorPosition is written only while
		/// OnlyOneMonitor is true.
		/// </summary>
		[XmlIgnore]
		public bool MainMonitorPositionSpecified { get { return OnlyOneMonitor; } }
		private Position _secondMonitorPosition = Position.Bottom;

		public Position SecondMonitorPosition
		{
			get { return _secondMonitorPosition; }
			set
			{
				_secondMonitorPosition = value;
				NotifyPropertyChanged("SecondMonitorPosition");
			}
		}

		/// <summary>
		/// SecondMonitorPosition is written only when OnlyOneMonitor and AdvertisementPlayerEnabled
		/// are both true.
		/// </summary>
		[XmlIgnore]
		public bool SecondMonitorPositionSpecified { get { return OnlyOneMonitor && AdvertisementPlayerEnabled; } }

		private bool _useSlimIfNotAccelerated = true;
		public bool UseSlimIfNotAccelerated
		{
			get { return _useSlimIfNotAccelerated; }
			set
			{
				if (_useSlimIfNotAccelerated != value)
				{
					_useSlimIfNotAccelerated = value;
					NotifyPropertyChanged("UseSlimIfNotAccelerated");
				}
			}
		}

		private string _skin = "Default";
		public string Skin
		{
			get { return _skin; }
			set
			{
				if (_skin != value)
				{
					_skin = value;
					NotifyPropertyChanged("Skin");
				}
			}
		}

		private string _settingAboveSkin = "Default";
		public string SettingAboveSkin
		{
			get { return _settingAboveSkin; }
			set
			{
				if (_settingAboveSkin != value)
				{
					_settingAboveSkin = value;
					NotifyPropertyChanged("SettingAboveSkin");
				}
			}
		}

		/// <summary>
		/// Stored as whole minutes, e.g. 450 for 07:30, so it serializes as a plain integer;
		/// LightThemeFromTime is the TimeSpan view of it.
		/// </summary>
		private int _lightThemeFrom;
		public int LightThemeFrom
		{
			get { return _lightThemeFrom; }
			set
			{
				if (_lightThemeFrom != value)
				{
					_lightThemeFrom = value;
					NotifyPropertyChanged("LightThemeFrom");
				}
			}
		}

		[XmlIgnore]
		public TimeSpan LightThemeFromTime
		{
			get { return TimeSpan.FromMinutes(LightThemeFrom); }
			// The int cast truncates seconds: 07:30:45 has TotalMinutes 450.75 and stores 450.
			set { LightThemeFrom = (int) value.TotalMinutes; }
		}

		private int _lightThemeTo;
		public int LightThemeTo
		{
			get { return _lightThemeTo; }
			set
			{
				if (_lightThemeTo != value)
				{
					_lightThemeTo = value;
					NotifyPropertyChanged("LightThemeTo");
				}
			}
		}

		[XmlIgnore]
		public TimeSpan LightThemeToTime
		{
			get { return TimeSpan.FromMinutes(LightThemeTo); }
			// Same minute encoding and truncation as LightThemeFromTime.
			set { LightThemeTo = (int) value.TotalMinutes; }
		}

		public bool DisableAutoSkinSwitching
		{
			get { return _disableAutoSkinSwitching; }
			set
			{
				if (_disableAutoSkinSwitching != value)
				{
					_disableAutoSkinSwitching = value;
					NotifyPropertyChanged("DisableAutoSkinSwitching");
				}
			}
		}

		private bool _topmost = true;
		public bool Topmost
		{
			get { return _topmost; }
			set
			{
				if (_topmost != value)
				{
					_topmost = value;
					NotifyPropertyChanged("Topmost");
				}
			}
		}

		public bool ShowUIDs
		{
			get { return _showUids; }
			set
			{
				if (_showUids != value)
				{
					_showUids = value;
					NotifyPropertyChanged("ShowUIDs");
				}
			}
		}

		public string Language
		{
			get { return _language; }
			set
			{
				if (_language != value)
				{
					_language = value;
					NotifyPropertyChanged("Language");
				}
			}
		}

		private int _maxServicesAmount = 4;
		public int MaxServicesAmount
		{
			get { return _maxServicesAmount; }
			set
			{
				if (_maxServicesAmount != value)
				{
					_maxServicesAmount = value;
					NotifyPropertyChanged("MaxServicesAmount");
				}
			}
		}

		private int _freezeDuration = 3;
		public int FreezeDuration
		{
			get { return _freezeDuration; }
			set
			{
				if (_freezeDuration != value)
				{
					_freezeDuration = value;
					NotifyPropertyChanged("FreezeDuration");
				}
			}
		}

		private bool _needToFreezeServicesPage = true;
		public bool NeedToFreezeServicesPage
		{
			get { return _needToFreezeServicesPage; }
			set
			{
				if (_needToFreezeServicesPage != value)
				{
					_needToFreezeServicesPage = value;
					NotifyPropertyChanged("NeedToFreezeServicesPage");
				}
			}
		}

		private bool _enableShiftScreenContent = false;
		public bool EnableShiftScreenContent
		{
			get { return _enableShiftScreenContent; }
			set
			{
				if (_enableShiftScreenContent != value)
				{
					_enableShiftScreenContent = value;
					NotifyPropertyChanged("EnableShiftScreenContent");
				}
			}
		}

		private int _shiftScreenContentSize = 8;
		public int ShiftScreenContentSize
		{
			get { return _shiftScreenContentSize; }
			set
			{
				if (_shiftScreenContentSize != value)
				{
					// Rounds odd values down to even, then clamps to 2..20: 9 becomes 8, 25
					// becomes 24 then 20, and 1 becomes 0 then 2. Since both bounds are even, the
					// stored value is always even.
					value = value % 2 == 0 ? value : value - 1;
					_shiftScreenContentSize = value > _shiftScreenContentSizeMax ? _shiftScreenContentSizeMax : value < _shiftScreenContentSizeMin ? _shiftScreenContentSizeMin : value;
					NotifyPropertyChanged("ShiftScreenContentSize");
				}
			}
		}

		private int _shiftScreenContentInterval = 30;
		public int ShiftScreenContentInterval
		{
			get { return _shiftScreenContentInterval; }
			set
			{
				if (_shiftScreenContentInterval != value)
				{
					_shiftScreenContentInterval = value;
					NotifyPropertyChanged("ShiftScreenContentInterval");
				}
			}
		}

		private bool _enableHangMonitoring = true;
		public bool EnableHangMonitoring
		{
			get { return _enableHangMonitoring; }
			set
			{
				if (_enableHangMonitoring != value)
				{
					_enableHangMonitoring = value;
					NotifyPropertyChanged("EnableHangMonitoring");
				}
			}
		}

		private int _hangMonitoringIntervalCheck = 2;
		public int HangMonitoringIntervalCheck
		{
			get { return _hangMonitoringIntervalCheck; }
			set
			{
				if (_hangMonitoringIntervalCheck != value)
				{
					_hangMonitoringIntervalCheck = value;
					NotifyPropertyChanged("HangMonitoringIntervalCheck");
				}
			}
		}

		private int _hangMonitoringIntervalWaitDefalutPage = 15;
		public int HangMonitoringIntervalWaitDefalutPage
		{
			get { return _hangMonitoringIntervalWaitDefalutPage; }
			set
			{
				// Values above 360 are dropped without a change or a notification rather than
				// clamped; there is no lower bound here.
				if (value <= _hangMonitoringIntervalWaitDefalutPageMax && _hangMonitoringIntervalWaitDefalutPage != value)
				{
					_hangMonitoringIntervalWaitDefalutPage = value;
					NotifyPropertyChanged("HangMonitoringIntervalWaitDefalutPage");
				}
			}
		}

		private int _hangMonitoringIntervalUiThreadWait = 20;
		public int HangMonitoringIntervalUiThreadWait
		{
			get { return _hangMonitoringIntervalUiThreadWait; }
			set
			{
				// Same rule, with a ceiling of 120.
				if (value <= _hangMonitoringIntervalUiThreadWaitMax && _hangMonitoringIntervalUiThreadWait != value)
				{
					_hangMonitoringIntervalUiThreadWait = value;
					NotifyPropertyChanged("HangMonitoringIntervalUiThreadWait");
				}
			}
		}

		private bool _setDispalyResulitionAfrterStart;
		public bool SetDispalyResulitionAfrterStart
		{
			get { return _setDispalyResulitionAfrterStart; }
			set
			{
				if (_setDispalyResulitionAfrterStart != value)
				{
					_setDispalyResulitionAfrterStart = value;
					NotifyPropertyChanged("SetDispalyResulitionAfrterStart");
				}
			}
		}

		[XmlIgnore]
		public uint MainDisplayResolutionWidth
		{
			// Reads through MainDisplayResolution, so a null resolution is first replaced by the
			// 1280x1024 default.
			get { return MainDisplayResolution.Width; }
			set
			{
				if (MainDisplayResolution.Width != value)
				{
					// Mutates the shared DisplayResolution in place, which raises no event of its
					// own. Both this name and MainDisplayResolution are therefore announced, so
					// bindings to either refresh.
					MainDisplayResolution.Width = value;
					NotifyPropertyChanged("MainDisplayResolutionWidth");
				    NotifyPropertyChanged("MainDisplayResolution");
				}
			}
		}

		[XmlIgnore]
		public uint MainDisplayResolutionHeight
		{
			get { return MainDisplayResolution.Height; }
			set
			{
				if (MainDisplayResolution.Height != value)
				{
					MainDisplayResolution.Height = value;
					NotifyPropertyChanged("MainDisplayResolutionHeight");
                    NotifyPropertyChanged("MainDisplayResolution");
				}
			}
		}

		[XmlIgnore]
		public uint MainDisplayResolutionBitsPerPel
		{
			// 0 stands for an unset bit depth: the getter maps null to 0 and the setter maps 0
			// back to null, matching how DisplayResolution.Equals treats them.
			get { return MainDisplayResolution.BitsPerPel.GetValueOrDefault(); }
			set
			{
				if (MainDisplayResolution.BitsPerPel != value)
				{
					MainDisplayResolution.BitsPerPel = value == 0 ? (uint?) null : value;
					NotifyPropertyChanged("MainDisplayResolutionBitsPerPel");
                    NotifyPropertyChanged("MainDisplayResolution");
				}
			}
		}

		DisplayResolution _mainDisplayResolution = new DisplayResolution(1280, 1024);
		public DisplayResolution MainDisplayResolution
		{
			// Lazily restores the 1280x1024 default when the field is null, so the width, height
			// and bit-depth properties never dereference null.
			get { return _mainDisplayResolution ?? (_mainDisplayResolution = new DisplayResolution(1280, 1024)); }
			set
			{
				// DisplayResolution does not overload !=, so this is a reference comparison, and
				// assigning a new instance with equal values still notifies.
				if (_mainDisplayResolution != value)
				{
					_mainDisplayResolution = value;
                    NotifyPropertyChanged("MainDisplayResolution");
				}
			}
		}

		[XmlIgnore]
		public List<DisplayResolution> DisplayResolutionsList
		{
			get
			{
				// Builds a fresh list of three presets on every read, so changes to a returned
				// list do not persist. The list is excluded from XML.
				return new List<DisplayResolution>
				{
					new DisplayResolution(1280, 1024),
					new DisplayResolution(1280, 2048),
					new DisplayResolution(1920, 1080)
				};
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged(string nameValue)
		{
			// Raising the event only when there is a subscriber avoids a NullReferenceException on
			// an unbound instance.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(nameValue));
		}
	}

	[Serializable]
	public class DisplayResolution
	{
		/// <summary>
		/// The parameterless constructor lets XmlSerializer create the instance before filling in
		/// its properties.
		/// </summary>
		public DisplayResolution() { }
		public DisplayResolution(uint width, uint height, uint? bitsPerPel = null)
		{
			Width = width;
			Height = height;
			BitsPerPel = bitsPerPel;
		}

		public uint Width { get; set; }
		public uint Height { get; set; }
		public uint? BitsPerPel { get; set; }

		public override string ToString()
		{
			// Produces e.g. "1920x1080", or "1920x1080 32 bit" when the bit depth is 32.
			return string.Format("{0}x{1}{2}", Width, Height, BitsPerPel.HasValue ? string.Format(" {0} bit", BitsPerPel) : string.Empty);
		}

		public override bool Equals(object obj)
		{
			DisplayResolution cObj = obj as DisplayResolution;

			// A missing bit depth counts as 0, so 1280x1024 with null equals 1280x1024 with 0.
			return cObj != null && Width == cObj.Width && Height == cObj.Height && BitsPerPel.GetValueOrDefault() == cObj.BitsPerPel.GetValueOrDefault();
		}

		public override int GetHashCode()
		{
			// Uses the same null-as-0 rule as Equals so equal objects hash alike, e.g. 1280+1024+0
			// = 2304. In an unchecked context the uint sum wraps, and the cast can give a negative
			// hash.
			return (int) (Width + Height + BitsPerPel.GetValueOrDefault());
		}
	}
}
