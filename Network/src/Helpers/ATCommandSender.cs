using System;
using System.IO.Ports;
using Network.Commands;
using Network.Tools;

namespace Network.Helpers
{
    public static class ATCommandSender
    {
        /// <summary>
        /// Returns true only when the modem finished with OK; otherwise result holds a readable
        /// reason or the last response line.
        /// </summary>
        public static bool SendCommand(SerialPort port,
                                       string command,
                                       out string result,
                                       TimeSpan? timeout = null)
        {
            if (port == null)
            {
                result = "Нема доступних COM портів для відправки команди.";
                return false;
            }

            // Default wait is 10 seconds when no timeout is given.
            timeout = timeout ?? TimeSpan.FromSeconds(10);

            var cmd = ATCommand.Send(port, command, false, timeout);

            if (cmd.IsCorrect)
            {
                result = cmd.FullResponse;
                return true;
            }
            if (cmd.Status == ATCommandResult.NoResponse)
            {
                result = $"Нема відповіді (timeout: {timeout.Value.TotalSeconds} sec.)";
            }
            else if (cmd.Status == ATCommandResult.NotSupported)
            {
                result = $"Команда {command} не підтримується.";
            }
            else
            {
                result = cmd.Response;
            }

            return false;
        }


        /// <summary>
        /// Sends a USSD request waiting for the +CUSD line; the passed timeout only affects the
        /// message text, the wait is always 20 seconds.
        /// </summary>
        public static bool SendUSSDCommand(SerialPort port,
                                           string ussdCode,
                                           bool usePduEncoding,
                                           out string result,
                                           TimeSpan? timeout = null)
        {
            // The trailing 15 is the data coding scheme sent with every request.
            string formattedCommand = $"AT+CUSD=1,\"{(usePduEncoding ? PduConverter.ToPdu(ussdCode) : ussdCode)}\",15";

            var cmd = ATCommand.Send(port, formattedCommand, true, TimeSpan.FromSeconds(20));

            result = null;

            if (cmd.IsCorrect && !string.IsNullOrEmpty(cmd.Response))
            {
                var decoded = PduConverter.DetectEncodingAndDecode(Decode(cmd.ResponseClearText, usePduEncoding, cmd.ResponseEncoding));
                // Closes the USSD session after a reply so the next request starts fresh; its
                // outcome is not checked.
                ATCommand.Send(port, "AT+CUSD=2");
                result = decoded;
                return true;
            }

            if (cmd.Status == ATCommandResult.NoResponse)
            {
                result = $"Нема відповіді (timeout: {(timeout ?? TimeSpan.FromSeconds(20)).TotalSeconds} sec.)";
            }
            else if (cmd.Status == ATCommandResult.NotSupported)
            {
                result = $"Команда {formattedCommand} не підтримується.";
            }

            return false;
        }

        /// <summary>
        /// When the reply reports encoding 72 the text is returned unchanged even if PDU encoding
        /// was requested.
        /// </summary>
        private static string Decode(string data, bool usePduEncoding, string encoding = null)
        {
            if (encoding == "72")
            {
                return data;
            }

            return usePduEncoding ? PduConverter.FromPdu(data) : data;
        }
    }
}
