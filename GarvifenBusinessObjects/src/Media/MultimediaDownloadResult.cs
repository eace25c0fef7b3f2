namespace Garvifen.BusinessObjects.Media
{
    /// <summary>
    /// SuccessfulDownload is 0. HashDoesNotMatch is an MD5 mismatch.
    /// </summary>
    public enum MultimediaDownloadResult
    {
        SuccessfulDownload = 0,
        DownloadError = 1,
        HashDoesNotMatch = 2,
        FilesNotFound = 3
    }
}
