using System;
using System.Net;
using System.IO;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.TerminalServer.UpdatesService;
using System.Windows;
using Garvifen.Lj;


namespace Garvifen.Lj
{
    /// <summary>
    /// Carries a zip file name and the event used to signal its deletion together as one object.
    /// </summary>
    class State
    {
        public string zipFileName;
        public System.Threading.AutoResetEvent deleteFileResetEvent;


        public State(string fileName, System.Threading.AutoResetEvent manualEvent)
        {
            zipFileName = fileName;
            deleteFileResetEvent = manualEvent;
        }
    }

    public class DownloadFilmLogic : RCLogic
    {
        public DownloadFilmLogic(KioskCommand command,
           IUpdatesService client)
            : base(command, client)
        {
            
        }

        /// <summary>
        /// Steps run in order: validate the URI, download into FilmFolder, then move into
        /// MediaFolder. A failure in any step goes through OnException, which removes FilmFolder.
        /// </summary>
        protected override void OnExecute()
        {
            Log.Info("Парсинг и валидация аргументов команды...");
            var uri = ParsedArgs["URI"];
            if (!ValidateFtpAddress(uri))
            {
                throw new Exception("Введен неверный фтп адрес для загрузки видео-роликов с сервера");
            }
            Log.Info("Парсинг и валидация аргументов команды выполнены");

            Log.Info("Загрузка видео-ролика с FTP...");
            // The file name is the last URI segment, so two URIs ending in the same name target
            // the same media file.
            var fileName = Path.GetFileName(uri);
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(uri, DispatcherPathProvider.FilmFolder + fileName);
            }
            Log.Info("Загрузка видео-ролика с FTP выполнена");

            Log.Info("Копирование видео-ролика в рабочую директорию...");
            // File.Move throws when the target exists, so an existing file is overwritten with a
            // copy and the downloaded file is then deleted.
            if (System.IO.File.Exists(DispatcherPathProvider.MediaFolder + fileName))
            {
                Log.Warn("Видео-ролик с таким именем уже существует. Попытка перезаписи файла...");
                System.IO.File.Copy(DispatcherPathProvider.FilmFolder + fileName,
                    DispatcherPathProvider.MediaFolder + fileName,
                    overwrite: true);
                System.IO.File.Delete(DispatcherPathProvider.FilmFolder + fileName);
                Log.Info("Перезапись выполнена успешно");
            }
            else
            {
                System.IO.File.Move(DispatcherPathProvider.FilmFolder + fileName,
                    DispatcherPathProvider.MediaFolder + fileName);
                Log.Info("Копирование видео-ролика в рабочую директорию выполнено");
            }
        }
        /// <summary>
        /// Deletes the whole FilmFolder and everything in it, including files left by earlier runs.
        /// </summary>
        protected override void OnException()
        {
            SafeDeleteDirectory(DispatcherPathProvider.FilmFolder);
        }
    }
}
