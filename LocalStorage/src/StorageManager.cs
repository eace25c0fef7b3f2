/*
 * Keeps the program's single Storage object in an XML file under Dispatcher\LocalStorage on the
 * system drive's root. Initialize makes sure the folder exists and calls Load. If the loaded
 * Version is below Storage.CurrentVersion, it runs MigrateVersionSettings and then Save writes the
 * object back. Load reads the file through LoadXml and XmlSerializer. When the file is missing or
 * blank, Load builds, saves and returns a new Storage instead. Load, Save and the migration all go
 * through FullStoragePath, so they work on the same file.
 */
namespace LocalStorage
{
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Garvifen.BusinessObjects.Enums;
    using Interfaces;

    public class StorageManager : IDisposable, INotifyPropertyChanged, IInitializable
    {
        private const string StorageName = "garvifen_storage.xml"; 
        private readonly static ILog Logger = LogManager.GetLogger(typeof(StorageManager));
        /// <summary>
        /// Only the root of the system directory is kept, so C:\Windows\system32 gives
        /// C:\Dispatcher\LocalStorage\. An empty SystemDirectory falls back to the separator, which
        /// gives \Dispatcher\LocalStorage\ on the current drive.
        /// </summary>
        public static readonly string StoragePath = Path.Combine(Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.DirectorySeparatorChar.ToString() : Environment.SystemDirectory), @"Dispatcher\LocalStorage\");
        private Storage _storage;

        public string FullStoragePath => Path.Combine(StoragePath, StorageName);

        // Joined to the start: the storage is loaded (created, migrated) before the other parts start.
        public InitializePriority InitPriority => InitializePriority.Critical;

        /// <summary>
        /// Turns true as soon as Storage holds any instance, including the empty Storage that Load
        /// returns after an error.
        /// </summary>
        public bool IsInitialized => Storage != null;

        public void Uninitialize() => Dispose();

        public bool Initialize()
        {
            // Records whether the file must be rewritten; the finally block then saves once, after
            // a migration or after a failed load or migration.
            bool needSave = false;

            //create storage directory
            if (!Directory.Exists(StoragePath))
            {
                DirectoryInfo dir = Directory.CreateDirectory(StoragePath);
                // The OR keeps the folder's existing attributes and adds Hidden and System.
                dir.Attributes = dir.Attributes | FileAttributes.Hidden | FileAttributes.System;
            }
            try
            {
                try
                {
                    Storage = Load();
                    // A file saved with Version 2 gives 2 < 3, so the migration runs and the file
                    // is rewritten at 3; a file already at 3 is not saved again.
                    if (Storage.Version < Storage.CurrentVersion)
                    {
                        needSave = true;
                        MigrateVersionSettings(Storage);
                    }
                }
                catch (Exception migrateException)
                {
                    // Any exception from Load or the migration is logged with its stack, and the
                    // file is marked for rewriting.
                    Logger.Error("Міграція сховища неуспішна. " + migrateException.Message, migrateException);
                    SetDefaultStorage(Storage);
                    needSave = true;
                }
            }
            finally
            {
                if (needSave)
                {
                    // Save rethrows its errors, so a failed write leaves Initialize by an
                    // exception instead of returning.
                    Save();
                }
            }
            return true;
        }

        public void Save()
        {
            try
            {
                // The folder is created again if it has gone since Initialize, with the same
                // attributes.
                if (!Directory.Exists(StoragePath))
                {
                    DirectoryInfo dir = Directory.CreateDirectory(StoragePath);
                    dir.Attributes = dir.Attributes | FileAttributes.Hidden | FileAttributes.System;
                }

                XmlSerializer serializer = new XmlSerializer(typeof(Storage));

                // Passing false overwrites the whole file, and UTF8Encoding(false) is the BOM-less
                // encoding given to the writer; the XML itself is written straight to BaseStream.
                using (StreamWriter sw = new StreamWriter(FullStoragePath, false, new UTF8Encoding(false)))
                {
                    serializer.Serialize(sw.BaseStream, Storage);
                }
            }
            catch (Exception exc)
            {
                Logger.Error(exc.Message);
                throw;
            }


        }

        public Storage Storage
        {
            get { return _storage; }
            set
            {
                // Reference comparison: assigning the instance already held raises no
                // PropertyChanged.
                if (_storage != value)
                {
                    _storage = value;
                    NotifyPropertyChanged("Storage");
                }
            }
        }
        public Storage Load()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Storage));
            try
            {
                if (File.Exists(FullStoragePath))
                {
                    string configurationXml = LoadXml(FullStoragePath);
                    if (!string.IsNullOrEmpty(configurationXml))
                        using (StringReader reader = new StringReader(configurationXml))
                        {
                            return serializer.Deserialize(reader) as Storage;
                        }
                }

                // Reached when the file is missing or holds only whitespace; the new instance is
                // set through the property, so listeners are notified, and it is saved so the file
                // exists on the next start.
                Logger.Warn("Сховища не знайдено, створюємо нове..");
                Storage = new Storage();
                SetDefaultStorage(Storage);
                Save();
                Logger.Warn("Створено нове сховище.");
                return Storage;
            }
            catch (Exception exc)
            {
                Logger.Error("Помилка під час завантаження сховища " + exc.Message, exc);
                // Errors here, including a failed Save above, yield an unsaved Storage with
                // Version 0, which Initialize then treats as older than CurrentVersion.
                return new Storage();
            }
        }

        private string LoadXml(string path)
        {
            // FileShare.ReadWrite lets the file open while another handle writes it; trimming
            // makes a whitespace-only file count as empty in Load.
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(stream))
                return sr.ReadToEnd().Trim();
        }

        /// <summary>
        /// міграція версій сховища
        /// </summary>
        private void MigrateVersionSettings(Storage newSetting)
        {
            Logger.InfoFormat("Міграція версії сховища: {0}ver. => {1}ver.", newSetting.Version, Storage.CurrentVersion);

            try
            {
                string migrateData = LoadXml(FullStoragePath);
                // The XML is parsed only to check that its root element is named Storage, the name
                // XmlSerializer writes for that class.
                XElement root = XElement.Parse(migrateData);
                if (root.Name != nameof(Storage))
                {Logger.Info("Поточне сховище має некоретний формат. Міграція зупинена.");
                    return;
                }               

                // In Initialize, this.Storage is the same object that was passed in as newSetting.
                this.Storage.Version = Storage.CurrentVersion;
                Logger.Info("Міграція сховища виконана успішно.");
            }
            catch (Exception migrationException)
            {
                Logger.Info("Міграція невдала." , migrationException);
                SetDefaultStorage(newSetting);
            }
            finally
            {
                // Runs on every path, including the early return, so the object Initialize saves
                // carries CurrentVersion.
                if (newSetting != null)
                    newSetting.Version = Storage.CurrentVersion;

            }
        }
        /// <summary>
        /// Flattens the tree depth-first, pairing each element with its parent's local name:
        /// &lt;root&gt;&lt;A&gt;&lt;B/&gt;&lt;/A&gt;&lt;/root&gt; gives (A, root) and then (B, A).
        /// </summary>
        private List<StorageMigrateDataItem> GetElements(XElement element)
        {
            List<StorageMigrateDataItem> migrates = new List<StorageMigrateDataItem>();

            if (element.HasElements)
            {
                var elements = element.Elements();
                migrates.AddRange(elements.Select(o => new StorageMigrateDataItem(o, element.Name.LocalName)).ToList());

                foreach (var xElement in element.Elements())
                {
                    migrates.AddRange(GetElements(xElement));
                }
            }
            return migrates;
        }

        private void SetDefaultStorage(Storage storage)
        {
            storage = new Storage
            {
                Version = Storage.CurrentVersion
            };
        }

        #region Dispose
        public void Dispose()
        {
        }

        ~StorageManager()
        {
            Dispose();
        }
        #endregion

        #region INotifyPropertyChanged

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
            // Copying the handler first means an unsubscribe between the null check and the call
            // cannot leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }
}
