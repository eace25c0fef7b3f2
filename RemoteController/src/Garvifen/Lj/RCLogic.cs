using System;
using System.Text.RegularExpressions;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.TerminalServer.UpdatesService;
using log4net;
using System.IO;

namespace Garvifen.Lj
{
    /// <summary>
    /// Base class for remote commands. Execute parses the raw arguments, then runs OnExecute, and
    /// on any exception calls OnException and rethrows.
    /// </summary>
    public abstract class RCLogic
    {

        protected static readonly ILog Log = LogManager.GetLogger("RCLogic");
        protected KioskArguments ParsedArgs;

        protected abstract void OnExecute();
        protected abstract void OnException();

        public KioskCommand Command { get; private set; }

        public IUpdatesService Client { get; private set; }


        public void Execute()
        {
            try
            {
                // Parsing sits inside the try, so malformed arguments also trigger OnException.
                ParsedArgs = new KioskArguments(Command.RawArgs);
                OnExecute();
            }
            catch (Exception)
            {
                OnException();
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// 	Метод проверяет строку адреса ftp на валидность.
        /// </summary>
        /// <param name="address">
        /// 	Строка адреса
        /// </param>
        /// <returns>
        /// 	true в случае успешной проверки.
        /// </returns>
        public static bool ValidateFtpAddress(string address)
        {
            // The address is trimmed only for the prefix check; the caller still uses the
            // untrimmed value.
            return !string.IsNullOrEmpty(address) && address.Trim().StartsWith("ftp://",
                StringComparison.InvariantCultureIgnoreCase);
        }
  
        /// <summary>
        /// Email validation
        /// </summary>
        public static bool ValidateMailAddress(string inputEmail)
        {
            // A comma-separated list passes only if every entry matches. An empty list or only
            // commas returns true.
            string[] emailsArray = inputEmail.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string strPattern = @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            foreach (string email in emailsArray)
            {
                Regex regex = new Regex(strPattern);
                if (!regex.IsMatch(email)) return false;
            }
            return true;
        }

        /// <summary>
        /// Errors are logged and never thrown, so this can run inside exception handlers.
        /// </summary>
        public static void SafeDeleteDirectory(string folder)
        {
            try
            {
                if (folder == null || !Directory.Exists(folder))
                    return;
                Directory.Delete(folder, true);
            }
            catch (Exception ex)
            {
                Log.Error(ex.Message, ex);
            }
        }

        protected RCLogic()
        {
            
        }

        protected RCLogic(KioskCommand command, IUpdatesService client)
        {
            Command = command;
            Client = client;
            
        }

    }
}
