using System;
using Utilities.DataStructures;

namespace Network.ServiceClients.Model
{
    public class PersonalAreaSessionStorage<T>
    {
        /// <summary>
        /// The store is static, so every instance of the same T shares it; only the key prefix
        /// keeps instances apart, and Clear empties it for all of them.
        /// </summary>
        private static readonly ExpirationDictionary<T> ValueStorage = new ExpirationDictionary<T>();
        private readonly Func<T> _loader;
        private readonly string _keyPrefix;

        public PersonalAreaSessionStorage(Func<T> loader, string keyPrefix)
        {
            _loader = loader;
            _keyPrefix = keyPrefix;
        }

        public bool IsWarmedUp(string key)
        {
            return ValueStorage.Get(_keyPrefix + key) != null;
        }

        public T GetValue(string key)
        {
            var value = ValueStorage.Get(_keyPrefix + key);
            // A cached null counts as missing, so a loader that returns null runs again on every
            // call.
            if(value != null) return value;

            value = _loader();
            ValueStorage.Add(_keyPrefix + key, value);
            return value;
        }

        public void Clear()
        {
            ValueStorage.Clear();
        }
    }
}
