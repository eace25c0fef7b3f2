namespace LocalStorage
{
    using System.ComponentModel;
    using LocalStorage.StorageMembers;

    /// <summary>
    ///  сховище данних
    /// </summary>
    public class Storage : INotifyPropertyChanged
    {
        /// <summary>
        /// Members start non-null, so a new Storage, or one read from XML that lacks these
        /// elements, can be used without null checks.
        /// </summary>
        private AfterStart _afterStart = new AfterStart();
        private Settings _settings = new Settings();
        private ProzoraImages _prozoraImages = new ProzoraImages();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the instance before
        /// filling its members.
        /// </summary>
        public Storage()
        {
        }

        /// <summary>
        /// поточна версія версія сховища
        /// </summary>
        public static int CurrentVersion { get; set; } = 3;

        /// <summary>
        ///  версія поточного сховища
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Налаштування запуску програми
        /// </summary>
        public AfterStart AfterStart
        {
            get => _afterStart;
            set
            {
                _afterStart = value;
                NotifyPropertyChanged(nameof(AfterStart));
            }
        }

        /// <summary>
        ///  загальні налаштування програми
        /// </summary>
        public Settings Settings
        {
            get => _settings;
            set
            {
                _settings = value;
                NotifyPropertyChanged(nameof(Settings));
            }
        }

        /// <summary>
        /// налаштування прозори кадри
        /// </summary>
        public ProzoraImages ProzoraImages
        {
            get => _prozoraImages;
            set
            {
                _prozoraImages = value;
                NotifyPropertyChanged(nameof(ProzoraImages));
            }
        }

        /// <summary>
        /// Notified then property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifies that property is changed.
        /// </summary>
        /// <param name="name"> Name of property.</param>
        private void NotifyPropertyChanged(string name)
        {
            // Copy to a local so an unsubscribe between the null check and the call cannot null
            // the handler.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
