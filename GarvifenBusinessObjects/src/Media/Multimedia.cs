using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Cryptography;

namespace Garvifen.BusinessObjects.Media
{
    /// <summary>
    /// A media file of a service, button or screen: where the server keeps it (FtpUrl + catalogue
    /// + name) and where the kiosk stores it (LocalPath under MediaFolder).
    /// </summary>
    [Serializable]
    [DataContract]
    public class Multimedia : IMultimedia
    {
        /// <summary>
        /// Folder that holds the downloaded media; the catalogue becomes a subfolder of it.
        /// </summary>
        public static string MediaFolder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Media");

        [DataMember] public decimal MultimediaId { get; set; }
        [DataMember] public decimal MultimediaTypeId { get; set; }
        [DataMember] public string MultimediaName { get; set; }
        [DataMember] public string MultimediaCatalog { get; set; }
        [DataMember] public string MultimediaMd5 { get; set; }
        [DataMember] public string FtpUrl { get; set; }

        public string ErrorMessage { get; set; }
        public int DownloadResultId { get; set; }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage) || DownloadResultId != DownloadResults.Success;

        public string Url => FtpUrl + MultimediaCatalog + "/" + MultimediaName;

        public string LocalPath => Path.Combine(MediaFolder, (MultimediaCatalog ?? string.Empty).Trim('/', '\\'), MultimediaName ?? string.Empty);

        public bool Exists => File.Exists(LocalPath);

        public bool IsMd5Valid
        {
            get
            {
                if (!Exists)
                    return false;
                using (var md5 = MD5.Create())
                using (var stream = File.OpenRead(LocalPath))
                {
                    var hash = BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty);
                    return string.Equals(hash, MultimediaMd5, StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        public override int GetHashCode() => MultimediaId.GetHashCode();

        public override string ToString() => $"{MultimediaId}: {MultimediaCatalog}/{MultimediaName}";
    }

    /// <summary>
    /// The media of an ad creative.
    /// </summary>
    [Serializable]
    [DataContract]
    public class TerminalMultimedia : Multimedia
    {
    }

    /// <summary>
    /// Values for IMultimedia.DownloadResultId, taken from MultimediaDownloadResult.
    /// </summary>
    public static class DownloadResults
    {
        public const int Success = (int)MultimediaDownloadResult.SuccessfulDownload;
        public const int ErrorWhileLoading = (int)MultimediaDownloadResult.DownloadError;
        public const int HashInvalid = (int)MultimediaDownloadResult.HashDoesNotMatch;
    }

    /// <summary>
    /// Raised when a download is asked for and there is no file to download.
    /// </summary>
    public class MultimediaNotFoundException : Exception
    {
        public MultimediaNotFoundException(string message) : base(message)
        {
        }
    }
}
