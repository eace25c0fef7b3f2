namespace LocalStorage.StorageMembers.BaseMember
{
    using System;
    using System.ComponentModel;
    using Utilities.DataStructures;
    using Utilities.ExtensionHelpers;

    /// <summary>
    /// базовий клас для налаштувань
    /// </summary>
    public class BaseStorageMember : INotifyPropertyChanged
    {
        /// <summary>
        /// Static: one lock for every instance and subclass, so all writes are serialized together.
        /// Reads take no lock.
        /// </summary>
        private static object _locker = new object();

        #region [  Public Properties  ]

        /// <summary>
        /// колекція налаштувань
        /// </summary>
        public SerializableDictionary<string, object> Properties
        {
            // The setter replaces the whole collection and raises a change for Properties.
            get => _properties; 
            set
            {
                _properties = value;
                NotifyPropertyChanged(nameof(Properties));
            }
        }

        #endregion


        #region [  Methods  ]

        /// <summary>
        ///  Get stored object by key.
        /// </summary>
        /// <typeparam name="T">Type of object.</typeparam>
        /// <param name="key"> property key</param>
        /// <returns>object</returns>
        public T GetValue<T>(string key)
            where T : class
        {
            // The class constraint limits this to reference types. Use Value<T> for value types.
            return Properties.ValueFor<T>(key);
        }

        /// <summary>
        /// Get value for current key as T.
        /// </summary>
        /// <typeparam name="T"> Type of value.</typeparam>
        /// <param name="key"> property key</param>
        /// <param name="value"> found value</param>
        /// <returns> result of the lookup.</returns>
        public bool ValueFor<T>(string key, out T value)
            where T : class
        {
            return Properties.ValueFor(key, out value);
        }

        /// <summary>
        /// Get value by key. Method returns Null if there is no values to returns or cant cast to T 
        /// </summary>
        /// <typeparam name="T">Type of value.</typeparam>
        /// <param name="key"> property key</param>
        /// <returns> T. Null if value can't be converted to T.</returns>
        public Nullable<T> Value<T>(string key)
            where T : struct
        {
            // Value types come back as Nullable<T>.
            return Properties.Value<T>(key);
        }

        /// <summary>
        /// set new properties value
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">ne value</param>
        public void SetValue(string key, object value)
        {
            lock (_locker)
            {
                Properties.SetValue(key, value);
                // Raised inside the lock, so handlers run while it is held. Writes from a handler
                // on the same thread re-enter the lock; writes from other threads wait.
                NotifyPropertyChanged(nameof(Properties));
            }
        }

        /// <summary>
        /// видалити властивість
        /// </summary>
        public void RemoveValue(string key)
        {
            lock (_locker)
            {
                // Raises the event only when RemoveValue reports that something was removed.
                if (Properties.RemoveValue(key))
                {
                    NotifyPropertyChanged(nameof(Properties));
                }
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
        protected void NotifyPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
        /// <summary>
        /// Initialized so Properties is never null on a new instance. Deserialization may replace
        /// it.
        /// </summary>
        private SerializableDictionary<string, object> _properties = new SerializableDictionary<string, object>();
    }
}
