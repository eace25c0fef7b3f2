using System;
using System.Collections.Generic;
using System.Linq;

namespace Utilities.DataStructures
{
    /// <summary>
    /// A value that reads as default once its lifetime (in minutes) has passed since it was set.
    /// </summary>
    public class ExpirationItem<T>
    {
        public const int DefaultLifetimeMinutes = 10;

        private readonly TimeSpan _lifetime;
        private T _value;
        private DateTime _expiresAt;

        public ExpirationItem(int lifetimeMinutes = DefaultLifetimeMinutes)
        {
            _lifetime = TimeSpan.FromMinutes(lifetimeMinutes);
        }

        public bool IsExpired => DateTime.UtcNow >= _expiresAt;

        public T Value
        {
            get { return IsExpired ? default(T) : _value; }
            set
            {
                _value = value;
                _expiresAt = DateTime.UtcNow + _lifetime;
            }
        }
    }

    /// <summary>
    /// Values by key, each expiring on its own (see ExpirationItem). A null key counts as "".
    /// </summary>
    public class ExpirationDictionary<T>
    {
        private readonly Dictionary<string, ExpirationItem<T>> _items = new Dictionary<string, ExpirationItem<T>>();

        public T Get(string key)
        {
            lock (_items)
            {
                ExpirationItem<T> item;
                return _items.TryGetValue(key ?? string.Empty, out item) ? item.Value : default(T);
            }
        }

        public void Add(string key, T value)
        {
            lock (_items)
                _items[key ?? string.Empty] = new ExpirationItem<T> { Value = value };
        }

        public void Clear()
        {
            lock (_items)
                _items.Clear();
        }
    }

    /// <summary>
    /// A list whose values drop out once their own lifetime (in minutes) has passed.
    /// </summary>
    public class ExpirationList<T>
    {
        private readonly List<ExpirationItem<T>> _items = new List<ExpirationItem<T>>();

        public void Add(T value, int lifetimeMinutes)
        {
            lock (_items)
                _items.Add(new ExpirationItem<T>(lifetimeMinutes) { Value = value });
        }

        public IEnumerable<T> GetValues()
        {
            lock (_items)
            {
                _items.RemoveAll(i => i.IsExpired);
                return _items.Select(i => i.Value).ToList();
            }
        }

        public void Clear()
        {
            lock (_items)
                _items.Clear();
        }
    }
}
