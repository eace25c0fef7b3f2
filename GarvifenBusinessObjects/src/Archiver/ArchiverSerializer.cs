using System.IO;
using System.IO.Compression;
using System.Text;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Archiver
{
    /// <summary>
    /// Unpacks the zipped objects the terminal server sends (its *Zip methods): the object as
    /// JSON (UTF-8), GZip-compressed. Null or empty data gives default(T).
    /// </summary>
    public class ArchiverSerializer<T>
    {
        public T ExtractObject(byte[] archive)
        {
            if (archive == null || archive.Length == 0)
                return default(T);
            using (var gzip = new GZipStream(new MemoryStream(archive), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }
    }

    public static class ArchiverSerializer
    {
        public static T ExtractObject<T>(byte[] archive)
        {
            return new ArchiverSerializer<T>().ExtractObject(archive);
        }
    }
}
