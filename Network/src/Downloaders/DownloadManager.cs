using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Interfaces.Network.Loader;
using log4net;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Media;

namespace Network.Downloaders
{
    internal sealed class DownloadManager : IMultimediaDownloadManager
    {
        #region Fields

        private static readonly ILog Logger = LogManager.GetLogger("Downloader");

        #endregion Fields

        #region Methods

        /// <summary>
        /// Returns how many files were actually downloaded; files already valid are skipped and not
        /// counted. Throws when any file collected an error message.
        /// </summary>
        public int BeginDownload<T>(ICollection<T> multimedias) where T : IMultimedia
        {
            var result = string.Empty;
            // An empty or null list is an error, not zero downloads.
            if (multimedias == null || multimedias.Count == 0)
            {
                throw new MultimediaNotFoundException("Ошибка. Файлы для загрузки не обнаружены.");
            }


            var downloaded = 0;

            foreach (var multimedia in multimedias)
            {
                if (ValidateMediaFile(multimedia))
                {
                    continue;
                }

                try
                {
                    // A retry is made once when the hash mismatches after a successful download;
                    // the bad file is deleted first.
                    if (!multimedia.IsMd5Valid)
                    {
                        if (FtpDownloader.Instance.BeginDownload(multimedia))
                        {
                            if (multimedia.IsMd5Valid)
                            {
                                multimedia.DownloadResultId = DownloadResults.Success; // успешно
                                downloaded++;
                                continue;
                            }

                            Logger.InfoFormat("Файл {0} был загружен успешно, но хеши не совпадают. Поторяем загрузку файла.", multimedia.Url);

                            File.Delete(multimedia.LocalPath);

                            if (FtpDownloader.Instance.BeginDownload(multimedia))
                            {
                                if (multimedia.IsMd5Valid)
                                {
                                    multimedia.DownloadResultId = DownloadResults.Success; // успешно
                                    downloaded++;
                                    continue;
                                }

                                multimedia.DownloadResultId = DownloadResults.HashInvalid; // хеши не совпадают даже при второй попытке

                                Logger.ErrorFormat("При второй попытке файл {0} был загружен успешно, но хеши не совпадают. Проверьте соответствие хешей в БД и на FTP.", multimedia.Url);
                            }
                            else
                            {
                                multimedia.ErrorMessage += $"Ошибка при скачивании файла {multimedia.Url}"; // ошибка при второй попытке скачивания
                            }
                        }
                        else
                        {
                            multimedia.ErrorMessage += $"Ошибка при скачивании файла {multimedia.Url}"; // ошибка при скачивании файла
                        }

                        // Reached for every failure path, so a HashInvalid result set above is
                        // replaced by ErrorWhileLoading.
                        multimedia.DownloadResultId = DownloadResults.ErrorWhileLoading; // ошибка при загрузке
                    }

                    if (!string.IsNullOrEmpty(multimedia.ErrorMessage))
                    {
                        result += multimedia.ErrorMessage + "\r\n";
                    }
                }
                catch (Exception exception)
                {
                    multimedia.DownloadResultId = DownloadResults.ErrorWhileLoading; // ошибка при загрузке
                    multimedia.ErrorMessage += exception.Message;
                    // A thrown exception stops the whole batch; later files are not tried.
                    throw;
                }
            }

            if (!string.IsNullOrEmpty(result))
            {
                throw new Exception(result);
            }

            return downloaded;
        }

        /// <summary>
        /// Single-file variant: true when the file is valid locally or downloaded with a matching
        /// hash.
        /// </summary>
        public bool BeginDownload<T>(T multimedia) where T : IMultimedia
        {
            if (multimedia == null)
            {
                throw new MultimediaNotFoundException("Ошибка. Файл для загрузки не обнаружен.");
            }

            if (ValidateMediaFile(multimedia))
            {
                return true;
            }

            try
            {
                if (!multimedia.IsMd5Valid)
                {
                    if (FtpDownloader.Instance.BeginDownload(multimedia))
                    {
                        if (multimedia.IsMd5Valid)
                        {
                            multimedia.DownloadResultId = DownloadResults.Success; // успешно
                            return true;
                        }

                        Logger.InfoFormat("Файл {0} был загружен успешно, но хеши не совпадают. Поторяем загрузку файла.", multimedia.Url);

                        File.Delete(multimedia.LocalPath);

                        if (FtpDownloader.Instance.BeginDownload(multimedia))
                        {
                            if (multimedia.IsMd5Valid)
                            {
                                multimedia.DownloadResultId = DownloadResults.Success; // успешно
                                return true;
                            }

                            multimedia.DownloadResultId = DownloadResults.HashInvalid; // хеши не совпадают даже при второй попытке

                            Logger.ErrorFormat(
                                               "При второй попытке файл {0} был загружен успешно, но хеши не совпадают. Проверьте соответствие хешей в БД и на FTP.",
                                               multimedia.Url);
                        }
                        else
                        {
                            multimedia.ErrorMessage += $"Ошибка при скачивании файла {multimedia.Url}";
                        }
                    }
                    else
                    {
                        multimedia.ErrorMessage += $"Ошибка при скачивании файла {multimedia.Url}";
                    }

                    multimedia.DownloadResultId = DownloadResults.ErrorWhileLoading; // ошибка при загрузке
                }
            }
            catch (Exception exception)
            {
                multimedia.DownloadResultId = DownloadResults.ErrorWhileLoading; // ошибка при загрузке
                multimedia.ErrorMessage += exception.Message;
                throw;
            }

            return false;
        }

        /// <summary>
        /// True if LocalPath has the expected hash, or a same-named copy with that hash under the
        /// working directory was copied in. Errors are added to ErrorMessage, never thrown.
        /// </summary>
        public bool ValidateMediaFile<T>(T media) where T : IMultimedia
        {
            try
            {
                if (File.Exists(media.LocalPath))
                {
                    if (CheckMD5(media.LocalPath, media.MultimediaMd5))
                    {
                        return true;
                    }
                    else
                    {
                        // если проверка не пройшла, значит нужно переместить файл
                        Logger.DebugFormat($"Хеш изображения '{media.LocalPath}' не совпадает. Ищем в папке '{Environment.CurrentDirectory}'");
                    }
                }
                else
                {
                    Logger.DebugFormat($"Изображение '{media.LocalPath}' отсутствует. Ищем в папке '{Environment.CurrentDirectory}'");
                    var destinationDirectory = Path.GetDirectoryName(media.LocalPath);
                    if (destinationDirectory != null)
                    {
                        var destinationDirectoryInfo = new DirectoryInfo(destinationDirectory);
                        if (!destinationDirectoryInfo.Exists)
                        {
                            // Creates the target folder so a found copy can be placed there.
                            destinationDirectoryInfo.Create();
                        }
                    }
                }

                // Searches the whole working directory tree recursively, which can be slow on
                // large trees.
                var files = Directory
                            .GetFiles(Environment.CurrentDirectory, media.MultimediaName, SearchOption.AllDirectories)
                            .Where(o => new FileInfo(o).Exists && new FileInfo(o).Name == media.MultimediaName)
                            .ToList();

                if (files.Any())
                {
                    // Takes the first candidate whose hash matches; others are ignored.
                    var file = files.FirstOrDefault(o => CheckMD5(o, media.MultimediaMd5));
                    if (file != null)
                    {
                        Logger.DebugFormat($"Найдено изображение '{file}', которое нам подходит. Копируем его в папку назначения");

                        try
                        {
                            File.Copy(file, media.LocalPath, true);

                            if (CheckMD5(media.LocalPath, media.MultimediaMd5))
                            {
                                return true;
                            }

                            Logger.DebugFormat($"Хеш '{media.LocalPath}' после копирования не совпадает");
                        }
                        catch (Exception e)
                        {
                            Logger.DebugFormat($"{e.Message}");
                        }
                    }
                }

                Logger.DebugFormat("Изображение " + media.LocalPath + " не найдено");
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                media.ErrorMessage += ex.Message + "\r\n";
                return false;
            }
        }

        #endregion Methods

        /// <summary>
        /// Compares lower-case hex MD5 exactly with case, so an upper-case stored hash never
        /// matches. Any read error gives false.
        /// </summary>
        private static bool CheckMD5(string path, string hash)
        {
            try
            {
                byte[] hashBytes;
                using (var fs = new FileStream(path, FileMode.Open))
                {
                    hashBytes = new MD5CryptoServiceProvider().ComputeHash(fs);
                }
                var sb = new StringBuilder();
                foreach (var t in hashBytes)
                {
                    sb.Append(t.ToString("x2"));
                }

                return hash.Equals(sb.ToString());
            }
            catch
            {
                return false;
            }
        }
    }
}
