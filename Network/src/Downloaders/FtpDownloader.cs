using System;
using System.IO;
using System.Net;
using log4net;
using Garvifen.BusinessObjects.Media;

namespace Network.Downloaders
{
    /// <summary>
    /// Lazily created single instance; creation is not synchronised between threads.
    /// </summary>
    internal class FtpDownloader
    {
        #region Fields

        public static readonly ILog Logger =
            LogManager.GetLogger("Downloader");
        private static FtpDownloader _ftpDownloader;

        #endregion Fields

        #region Constructors

        private FtpDownloader()
        {
        }

        #endregion Constructors

        #region Properties

        public static FtpDownloader Instance {
            get { return _ftpDownloader ?? (_ftpDownloader = new FtpDownloader()); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Tries up to 3 times with no delay; true as soon as one attempt succeeds. Does not check
        /// the hash.
        /// </summary>
        public bool BeginDownload(IMultimedia mInfo)
        {
            const int countAttempts = 3;

            for (short i = 0; i < countAttempts; i++)
            {
                if (i == 0)
                {
                    Logger.InfoFormat($"Загрузка файла {mInfo.Url}");
                }
                else
                {
                    Logger.InfoFormat($"Попытка №{i + 1}, загрузки файла {mInfo.Url}");
                }

                if (DownloadFile(mInfo))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool DownloadFile(IMultimedia mInfo)
        {
            try
            {
                var destinationFile = mInfo.LocalPath;
                var destinationDirectory = Path.GetDirectoryName(destinationFile) ?? string.Empty;

                // Creates the target folder first because DownloadFile fails when it is missing.
                if (!Directory.Exists(destinationDirectory))
                {
                    Directory.CreateDirectory(destinationDirectory);
                }

                var webClient = new WebClient();
                // Overwrites any existing file; errors go to ErrorMessage and give false.
                webClient.DownloadFile(mInfo.Url, destinationFile);

                return true;
            }
            catch (WebException webException)
            {
                if (webException.Status == WebExceptionStatus.Timeout)
                {
                    mInfo.ErrorMessage += $"Таймаут превысил допустимый {webException.Message} \r\n";
                }
                else
                {
                    mInfo.ErrorMessage += webException.Message + "\r\n";
                }

                return false;
            }
            catch (Exception exception)
            {
                mInfo.ErrorMessage += exception.Message + "\r\n";
                return false;
            }
        }

        #endregion Methods
    }
}
