using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using log4net;

namespace Utilities.ExtensionHelpers
{
    public static class DictionaryExtentions
    {
        public static bool HasVariable<T>(this Dictionary<string, object> items, string key)
        {
            object result;
            // Also false when the stored value is null, because null is not T.
            if (items != null && items.TryGetValue(key, out result) && result is T)
            {
                return true;
            }

            return false;
        }

        public static T ValueFor<T>(this Dictionary<string, object> items, string key) where T : class
        {
            object result;
            if (items != null && items.TryGetValue(key, out result))
            {
                // Returns null when the stored value is of another type, so a missing key and a
                // wrong type look the same.
                return result as T;
            }

            return null;
        }

        public static bool ValueFor<T>(this Dictionary<string, object> items, string key, out T value) where T : class
        {
            object result;
            if (items != null && items.TryGetValue(key, out result))
            {
                value = result as T;
                return value != null;
            }

            value = null;
            return false;
        }

        public static T? Value<T>(this Dictionary<string, object> items, string key) where T : struct
        {
            object result;
            if (items != null && items.TryGetValue(key, out result))
            {
                // The unboxing cast throws if the stored object is not exactly T, for example an
                // int stored and long requested, or if it is null.
                return (T)result;
            }

            return null;
        }

        public static void SetValue(this Dictionary<string, object> items, string key, object value)
        {
            if (items.ContainsKey(key))
            {
                items[key] = value;
            }
            else
            {
                items.Add(key, value);
            }
        }

        public static bool RemoveValue(this Dictionary<string, object> items, string key)
        {
            if (items.ContainsKey(key))
            {
                items.Remove(key);
                return true;
            }

            return false;
        }

        public static void SetValue<TKey, TValue>(this Dictionary<TKey, TValue> items, TKey key, TValue value)
        {
            if (items.ContainsKey(key))
            {
                items[key] = value;
            }
            else
            {
                items.Add(key, value);
            }
        }

        public static bool TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, TValue value)
        {
            if (items.ContainsKey(key))
                return false;
            items.Add(key, value);
            return true;
        }

        public static readonly ILog Logger = LogManager.GetLogger("DictionaryExtentions");

        /// <summary>
        /// Сравнение словарей с одинаковым кол-вом элементов по ключам и значениям для string, string
        /// </summary>
        public static bool AreEqualByValues(this IDictionary<string, string> dict1, IDictionary<string, string> dict2, HashSet<string> ignoreKeys = null)
        {
            // Ignored keys are left out of both the count and the value check.
            ignoreKeys = ignoreKeys ?? new HashSet<string>();

            var count1 = dict1.Keys.Count(k => !ignoreKeys.Contains(k));
            var count2 = dict2.Keys.Count(k => !ignoreKeys.Contains(k));

            // если разное кол-во ключей, то словари не равны
            if (count1 != count2)
                return false;

            foreach (var item in dict1)
            {
                if (!ignoreKeys.Contains(item.Key))
                {
                    string value;
                    // если есть ключик из первого словаря во втором и значения
                    // по этому ключу равны, то текущая итерация прошла
                    // если нет, то словари не равны
                    if (dict2.TryGetValue(item.Key, out value))
                    {
                        if (value != item.Value)
                        {
                            Logger.Info(item.Key + " " + item.Value + " - " + value);
                            return false;
                        }
                    }
                    else
                    {
                        // The key is missing from dict2, so value is null in the log line.
                        Logger.Info(item.Key + " " + item.Value + " - " + value);
                        return false;
                    }
                }
            }

            // если сравнили все и не нашли несоответствия, то словари равны
            return true;
        }

        /// <summary>
        /// Сравнение словарей с одинаковым кол-вом элементов по ключам и значениям для string, string
        /// </summary>
        public static bool AreEqualByValues(this IDictionary<string, string> dict1, IDictionary<string, string> dict2)
        {
            // The counts must match, because the loop only checks dict1's keys against dict2.
            if (dict1.Count != dict2.Count)
                return false;
            foreach (var item in dict1)
            {
                string value;
                if (dict2.TryGetValue(item.Key, out value))
                {
                    if (value != item.Value)
                    {
                        Logger.Info(item.Key + " " + item.Value + " - " + value);
                        return false;
                    }
                }
                else
                {
                    Logger.Info(item.Key + " " + item.Value + " - " + value);
                    return false;
                }
            }
            return true;
        }

        public static string GetDictionaryHash(this IDictionary<string, string> dict)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // Keys are sorted so the hash does not depend on enumeration order. Pairs are
                // joined as "k:v" with commas, so values that contain ":" or "," can give the same
                // string for different dictionaries.
                var pairs = dict.OrderBy(kv => kv.Key)
                    .Select(kv => kv.Key + ":" + kv.Value)
                    .ToArray();

                string combined = string.Join(",", pairs.ToArray());
                var hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(combined));
                // Output is hex bytes separated by dashes, such as "AB-01-...".
                return BitConverter.ToString(hash);
            }
        }

        public static bool AreEqualByHash(this IDictionary<string, string> dict1, IDictionary<string, string> dict2)
        {
            // Quick exit on count mismatch before hashing both dictionaries.
            if (dict1.Count != dict2.Count) return false;

            var hash1 = dict1.GetDictionaryHash();
            var hash2 = dict2.GetDictionaryHash();

            return hash1 == hash2;
        }
    }
}
