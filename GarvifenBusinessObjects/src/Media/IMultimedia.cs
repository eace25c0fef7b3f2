namespace Garvifen.BusinessObjects.Media
{
    /// <summary>
    /// Describes a downloadable media file. IsMd5Valid compares the file with MultimediaMd5.
    /// </summary>
    public interface IMultimedia
    {
        bool HasError { get; }

        string ErrorMessage { get; set; }

        bool Exists { get; }

        string FtpUrl { get; set; }

        bool IsMd5Valid { get; }

        string LocalPath { get; }

        string MultimediaCatalog { get; set; }

        /// <summary>
        /// Ids use decimal, presumably matching database numeric columns. Convert carefully.
        /// </summary>
        decimal MultimediaId { get; set; }

        string MultimediaMd5 { get; set; }

        string MultimediaName { get; set; }

        decimal MultimediaTypeId { get; set; }

        string Url { get; }

        /// <summary>
        /// Holds a MultimediaDownloadResult value as an int.
        /// </summary>
        int DownloadResultId { get; set; }

        int GetHashCode();

        string ToString();
    }
}
