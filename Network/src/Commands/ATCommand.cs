using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using log4net;
using Network.Extensions;
using Utilities.ExtensionHelpers;

namespace Network.Commands
{
    /// <summary>
    /// One command exchange with the modem: collects reply lines, drops unsolicited status lines
    /// and finds the final status.
    /// </summary>
    public class ATCommand
    {
        private static readonly ILog Logger = LogManager.GetLogger("ATCommandLogger");

        private readonly List<string> commandArray = new List<string>();
        private readonly StringBuilder response = new StringBuilder();

        /// <summary>
        /// Final lines that end an exchange; a match must be the whole upper-cased line.
        /// </summary>
        private static readonly Dictionary<ATCommandResult, string> FinishStatuses = new Dictionary<ATCommandResult, string>
                                                                                     {
                                                                                         // Успешное завершение
                                                                                         {ATCommandResult.Ok, "OK"},

                                                                                         // Завершилось с ошибкой
                                                                                         {ATCommandResult.Error, "ERROR"},

                                                                                         // Не разрешено устройством
                                                                                         {ATCommandResult.NotSupported, "COMMAND NOT SUPPORT"},
                                                                                     };

        /// <summary>
        /// Prefixes of unsolicited modem reports; lines starting with any of them are dropped
        /// before parsing. The list is static and shared by all commands.
        /// </summary>
        private static readonly List<string> IgnoreList = new List<string>
                                                          {
                                                              "^boot",
                                                              "^mode",
                                                              "^rssi",
                                                              "^simst",
                                                              "^srvst",
                                                              "^dsflowrpt",
                                                              "+creg",
                                                              "+cgreg",
                                                              "+cbm",
                                                              "^csnr",
                                                              "^stin",
                                                          };

        /// <summary>
        /// These prefixes are cut from the raw text before splitting, so only the value after them
        /// is kept as a reply line.
        /// </summary>
        private static readonly string[] RemoveString =
            {
                "^ICCID:",
                "^SCID: "
            };


        public ATCommand(string command)
        {
            Command = command;
        }

        public string Command { get; private set; }
        public string Response { get; private set; }

        public string FullResponse
        { 
            get { return string.Join(" ", commandArray?.ToArray() ?? new string[] { }); }
        }

        public string ResponseClearText
        {
            get {
                var result = string.Empty;
                try
                {
                    // Group 2 is the quoted text in a line such as +CUSD: 0,"text",15; empty when
                    // no such line exists.
                    var match = Regex.Match(FullResponse, @"(\+CUSD: \d+,""(.*?)"",\d{1,2})");
                    if (match.Success && match.Groups.Count == 3)
                    {
                        result = match.Groups[2].Value;
                    }
                }
                catch { }

                return result;
            }
        }

        public string ResponseEncoding {
            get
            {
                var result = string.Empty;
                try
                {
                    // Takes the number after the quoted text, e.g. 15 from +CUSD: 0,"text",15.
                    var match = Regex.Match(FullResponse, @"\+CUSD: \d+,"".*?"",(\d+)");
                    if (match.Success && match.Groups.Count == 2)
                    {
                        result = match.Groups[1].Value;
                    }
                }
                catch { }

                return result;
            }
        }

        public string[] FullResponseArray => commandArray?.ToArray();

        /// <summary>
        ///     В зависимости от команды возвращает результат выполнения команды
        /// </summary>
        public ATCommandResult Status { get; private set; }

        /// <summary>
        ///     Нужно ли дожидаться чёткого ответа на команду. Например отправил команду Simst?, ответом должен быть
        ///     ответом с комадны Simst(не null), всё остальное можно игнорить
        /// </summary>
        public bool WaitForExactResponse { get; private set; }

        /// <summary>
        ///     Возвращает true, если команда был сделана без ошибок
        /// </summary>
        public bool IsCorrect => Status == ATCommandResult.Ok;

        // Нужно для "точного" ответа
        private string ExactCommand
        {
            // Takes the + or ^ name from the command, e.g. "+CUSD" from AT+CUSD=1,...; used to
            // pick the matching reply line.
            get { return Regex.Match(Command, @"[\+\^][A-Za-z]+").Value; }
        }

        public static void DeleteCommandFromIgnoreList(string command)
        {
            if (!string.IsNullOrEmpty(command))
            {
                // Matching ignores case; a null or empty name is skipped.
                IgnoreList.RemoveWhere(r => r.Equals(command, StringComparison.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// Adds a prefix once, comparing without case.
        /// </summary>
        public static void AddCommandToIgnoreList(string command)
        {
            if (!IgnoreList.Any(item => item.Equals(command, StringComparison.InvariantCultureIgnoreCase)))
                IgnoreList.Add(command);
        }

        /// <summary>
        ///     Отправить команду и дождаться ответа.
        /// </summary>
        /// <remarks>
        ///     Время ожидания = 10 сек
        /// </remarks>
        /// <param name="port">СOM-порт</param>
        /// <param name="command">AT-команда</param>
        /// <param name="waitForExactResponse">Нужно ли дожидаться ответа на данную команду</param>
        public static ATCommand Send(SerialPort port,
                                     string command,
                                     bool waitForExactResponse = false,
                                     TimeSpan? timeout = null,
                                     bool needToWaitResponse = true)
        {
            // Exceptions from the port are turned into an Error status with the message as
            // Response, so callers never see them.
            var cmd = new ATCommand(command);
            try
            {
                cmd.Send(port, timeout, waitForExactResponse, needToWaitResponse);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                cmd.Status = ATCommandResult.Error;
                cmd.Response = ex.Message;
                return cmd;
            }

            return cmd;
        }

        /// <summary>
        /// Returns true when a final status was seen within the timeout; callers read Status and
        /// Response for the outcome.
        /// </summary>
        public bool Send(SerialPort port, TimeSpan? timeout = null, bool waitForExactResponse = false, bool needToWaitResponse = true)
        {
            var sendTimeout = timeout ?? TimeSpan.FromSeconds(10);
            WaitForExactResponse = waitForExactResponse;
            // Clears stale bytes so earlier unsolicited output is not taken as this command's
            // reply.
            port.DiscardInBuffer();
            port.DiscardOutBuffer();
            port.SendCommand(Command);
            var start = DateTime.Now;

            while ((start.AddSeconds(sendTimeout.TotalSeconds)) > DateTime.Now)
            {
                // Fire-and-forget mode returns right after writing, without reading anything.
                if (!needToWaitResponse) return true;
                ReadExisting(port);
                FetchNewCommands();

                if (CommandExists)
                {
                    // An OK without the expected reply line is reported as NoResponse rather than
                    // success.
                    if (waitForExactResponse && IsCorrect && string.IsNullOrEmpty(Response))
                        Status = ATCommandResult.NoResponse;
                    return true;
                }

                Thread.Sleep(100);
            }

            // Same downgrade on timeout, for a command that got OK but no matching line.
            if (waitForExactResponse && IsCorrect && string.IsNullOrEmpty(Response))
                Status = ATCommandResult.NoResponse;
            return false;
        }

        private void ReadExisting(SerialPort port)
        {
            response.Append(port.ReadExisting());
        }

        /// <summary>
        /// Only complete lines up to the last CRLF are parsed; a partial trailing line stays in the
        /// buffer for the next read.
        /// </summary>
        private void FetchNewCommands()
        {
            var resp = response.ToString();
            var index = resp.LastIndexOf("\r\n", StringComparison.InvariantCultureIgnoreCase);
            if (index == -1)
                return;
            index += "\r\n".Length;
            var cmd = resp.Substring(0, index);

            // Splitting on CR and LF separately with empty entries removed treats CR, LF and CRLF
            // alike.
            foreach (var row in RemoveString.Aggregate(cmd, (current, item) => current.Replace(item, string.Empty)).Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                var trimRow = row.Trim();
                if (!IsInIgnoreList(trimRow))
                    commandArray.Add(trimRow);
            }

            // Drops the consumed part so lines are never parsed twice.
            RemoveOldData(index);
        }

        /// <summary>
        /// Re-scans all collected lines on each poll, so Status and Response reflect the latest
        /// final line and reply.
        /// </summary>
        private bool CommandExists
        {
            get
            {
                if (commandArray.Count == 0)
                    return false;
                var result = false;

                foreach (var item in commandArray)
                {
                    if (IsEndCommand(item))
                    {
                        // Safe only because IsEndCommand guarantees a matching value exists.
                        Status = FinishStatuses.First(o => o.Value == item.ToUpper()).Key;

                        // With exact waiting an OK ends the exchange only once a matching reply
                        // line was seen; ERROR or NOT SUPPORT always end it.
                        if (!WaitForExactResponse
                            || (!string.IsNullOrEmpty(Response) || Status != ATCommandResult.Ok))
                        {
                            result = true;
                        }
                    }
                    else if (!item.Equals(Command, StringComparison.InvariantCultureIgnoreCase))
                    {
                        if (WaitForExactResponse)
                        {
                            if (item.StartsWith(ExactCommand, StringComparison.InvariantCultureIgnoreCase))
                            {
                                Response = item;
                                if (Status != ATCommandResult.NoResponse)
                                    result = true;
                            }
                        }
                        else
                        {
                            // Without exact waiting the last non-echo line becomes the Response.
                            Response = item;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        ///     Определяет, является ли переданная команда завершающей
        /// </summary>
        /// <remarks>
        ///     Завершающие команды
        ///     OK
        ///     ERROR
        ///     COMMAND NOT SUPPORT
        /// </remarks>
        public bool IsEndCommand(string command)
        {
            return FinishStatuses.ContainsValue(command.ToUpper());
        }

        private bool IsInIgnoreList(string command)
        {
            return IgnoreList.Any(ignoreItem => command.StartsWith(ignoreItem, StringComparison.InvariantCultureIgnoreCase));
        }

        private void RemoveOldData(int offset)
        {
            response.Remove(0, offset);
        }

        public override string ToString()
        {
            return $"{Command}: {Response} ({Status})";
        }

        public void PrintDebugInfo()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Response buffer: " + response?.ToString());
            sb.AppendLine("Commands: " + commandArray.Aggregate(string.Empty, (c, n) => c + n + ";"));
            Logger.Debug(sb.ToString());
        }
    }
}
