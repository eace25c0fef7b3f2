using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Utilities.DataStructures;

namespace Utilities.ExtensionHelpers
{
    public static class EnumerableExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> collection)
        {
            return (collection == null || !collection.Any());
        }

        public static int SafeCount<T>(this IEnumerable<T> collection)
        {
            if (collection == null) { return 0; }

            // Uses the non-generic ICollection count when available, avoiding a full enumeration.
            var c = collection as ICollection;

            if (c != null) { return c.Count; }

            return collection.Count();
        }

        public static void AddRange<T>(this IList<T> list, IEnumerable<T> data)
        {
            if (data == null)
                return;

            if (list == null)
                return;

            foreach (T d in data)
                list.Add(d);
        }

        /// <summary>
        /// Внимание!!! Этот метод может возвращать null
        /// </summary>
        public static string SafeString<T>(this T obj)
        {
            return obj?.ToString();
        }

        public static string SafeSubstring(this string input, int index)
        {
            // An index at or past the end gives an empty string instead of throwing. A negative
            // index still throws.
            if (input == null || input.Length <= index)
            {
                return string.Empty;
            }

            return input.Substring(index);
        }

        public static string SafeSubstring(this string input, int index, int length)
        {
            if (input == null)
            {
                return string.Empty;
            }

            // When the range runs past the end, returns the rest of the string from index.
            if (input.Length <= index + length)
            {
                return input.SafeSubstring(index);
            }
            return input.Substring(index, length);
        }

        public static bool ContainsIgnoreCase(this string source, string toCheck)
        {
            if (source == null)
                return false;

            // IndexOf throws when toCheck is null.
            return source.IndexOf(toCheck, StringComparison.InvariantCultureIgnoreCase) >=
                   0;
        }

        public static void ParallelForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            Parallel.ForEach(list, action);
        }

        public static int RemoveWhere<T>(this ICollection<T> collection, Func<T, bool> func)
        {
            if (collection == null || func == null)
                return 0;

            // Matches are copied to an array first, because removing while enumerating the
            // collection would throw.
            var tmpArray = collection.Where(func).ToArray();
            foreach (var item in tmpArray)
            {
                collection.Remove(item);
            }

            return tmpArray.Length;
        }

        public static int RemoveWhere<T>(this ICollection<T> collection, Func<T, int, bool> func)
        {
            if (collection == null || func == null)
                return 0;

            var tmpArray = collection.Where(func).ToArray();
            foreach (var item in tmpArray)
            {
                collection.Remove(item);
            }

            return tmpArray.Length;
        }

        public static string AggregatedStringWithSeparator<T>(this IEnumerable<T> list, string separator)
        {
            if (list == null)
                return null;

            // Null items contribute an empty string but still get a separator, so [a, null, b]
            // with "," gives "a,,b".
            var tmp = list.Aggregate(string.Empty, (c, n) => c + (n == null ? null : n.ToString()) + separator);
            // Strips the trailing separator. An empty list yields an empty string.
            if (tmp.Length >= separator.Length)
                tmp = tmp.Remove(tmp.Length - separator.Length, separator.Length);
            return tmp;
        }

        public static TV SafeValue<T, TV>(this IDictionary<T, TV> dict, T key)
        {
            TV retVal;
            if (dict != null && dict.TryGetValue(key, out retVal))
                return retVal;
            return default(TV);
        }

        public static Queue<T> ToQueue<T>(this IEnumerable<T> src)
        {
            Queue<T> newQueue = new Queue<T>();
            foreach (var item in src)
                newQueue.Enqueue(item);
            return newQueue;
        }

        /// <summary>
        /// Объединяем неограниченное кол-во IEnumerable в новый (вспомогательный метод)
        /// </summary>
        public static IEnumerable<T> CreateNewBasedOn<T>(this IEnumerable<T> first, params IEnumerable<T>[] collections)
        {
            var newEnumer = new List<T>();

            // List.AddRange throws on a null first or null entry in collections.
            newEnumer.AddRange(first);

            foreach (var item in collections)
            {
                newEnumer.AddRange(item);
            }

            return newEnumer;
        }

        public static void Foreach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach (var item in collection)
                action(item);
        }

        #region Circle Methods

        /// <summary>
        /// Let us cycle through the collection
        /// </summary>
        /// <typeparam name="T">The type of items to enumerate</typeparam>
        /// <param name="enumerable">The collection of items</param>
        /// <param name="startItem">StartItem of the collection to start from; leave null to start from the first item</param>
        /// <returns>An endless circle of items starting from [StartItem]</returns>
        public static IEnumerable<T> Circle<T>(this IEnumerable<T> enumerable, T startItem = default(T))
        {
            // The source is copied to an array, so later changes to it do not affect the circle.
            return new CircleEnumerable<T>(enumerable.ToArray(), startItem);
        }
        #endregion

        /// <summary>
        /// Returns all distinct elements of the given source, where "distinctness"
        /// is determined via a projection and the default equality comparer for the projected type.
        /// </summary>
        /// <remarks>
        /// This operator uses deferred execution and streams the results, although
        /// a set of already-seen keys is retained. If a key is seen multiple times,
        /// only the first element with that key is returned.
        /// </remarks>
        /// <typeparam name="TSource">Type of the source sequence</typeparam>
        /// <typeparam name="TKey">Type of the projected element</typeparam>
        /// <param name="source">Source sequence</param>
        /// <param name="keySelector">Projection for determining "distinctness"</param>
        /// <returns>A sequence consisting of distinct elements from the source sequence,
        /// comparing them by the specified key projection.</returns>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>
            (this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            // The first element for each key wins. Keys are seen lazily as the caller enumerates.
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            foreach (var element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }

    public static class IsImageExtension
    {
        private static List<string> jpg = new List<string> { JPG, "D8" };
        private static List<string> bmp = new List<string> { BMP, "4D" };
        private static List<string> gif = new List<string> { GIF, "49", "46" };

        /// <summary>
        /// The fifth expected byte reuses the GIF constant's value.
        /// </summary>
        private static List<string> png = new List<string> { PNG, "50", "4E", GIF, "0D", "0A", "1A", "0A" };

        public enum ImageType
        {
            JPG,
            BMP,
            GIF,
            PNG,
            NONE
        };

        private const string JPG = "FF";
        private const string BMP = "42";
        private const string GIF = "47";
        private const string PNG = "89";

        /// <summary>
        /// Returns false without opening a missing file. IO errors while reading still throw.
        /// </summary>
        public static bool IsImage(this string file, out ImageType type)
        {
            type = ImageType.NONE;
            if (string.IsNullOrEmpty(file))
                return false;

            if (!System.IO.File.Exists(file))
                return false;

            using (var stream = System.IO.File.OpenRead(file))
            {
                return stream.IsImage(out type);
            }
        }

        public static bool IsImage(this System.IO.Stream stream, out ImageType type)
        {
            type = ImageType.NONE;
            // Seeks to the start, so the stream must be seekable and its position is moved.
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            // The first byte selects the format. End of stream gives -1, whose "X2" text matches
            // no case.
            switch (stream.ReadByte().ToString("X2"))
            {
                case JPG:
                    if (stream.IsImage(jpg))
                    {
                        type = ImageType.JPG;
                        return true;
                    }

                    break;
                case BMP:
                    if (stream.IsImage(bmp))
                    {
                        type = ImageType.BMP;
                        return true;
                    }

                    break;

                case GIF:
                    if (stream.IsImage(gif))
                    {
                        type = ImageType.GIF;
                        return true;
                    }

                    break;

                case PNG:
                    if (stream.IsImage(png))
                    {
                        type = ImageType.PNG;
                        return true;
                    }

                    break;
                default: break;
            }

            return false;
        }

        public static bool IsImage(this System.IO.Stream stream, List<string> comparer)
        {
            // Rewinds to the start, so the comparer list must include the first byte again.
            stream.Seek(0, System.IO.SeekOrigin.Begin);

            foreach (string item in comparer)
            {
                string myItem = stream.ReadByte().ToString("X2");
                if (string.Compare(myItem, item) != 0)
                    return false;
            }

            return true;
        }
    }
}
