using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace Garvifen.BusinessObjects
{
    public static class DispatcherCommon
    {
        /// <summary>
        /// Shared by every kiosk, so the one-second spacing applies process-wide, not per kiosk.
        /// </summary>
        private static DateTime lastOpenPaymentDate = DateTime.Now;
        private static readonly object GetUniqueIdLocker = new object();

        /// <summary>
        /// The key must be an RSACryptoServiceProvider holding the private part, or the cast or
        /// Decrypt throws. The false argument selects PKCS#1 v1.5 padding, not OAEP.
        /// </summary>
        public static string DecryptData(string data, AsymmetricAlgorithm privateKey)
        {
            var rsa = (RSACryptoServiceProvider)privateKey;
            byte[] encrypted = Convert.FromBase64String(data);
            byte[] decrypted = rsa.Decrypt(encrypted, false);
            return Encoding.UTF8.GetString(decrypted);
        }

        /// <summary>
        /// Example: 71 gives "1Z" (1*36+35). Zero yields an empty string, and negative input gives
        /// a negative remainder, which throws on the index lookup.
        /// </summary>
        public static string EncodeToBase36(long number)
        {
            string alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            string result = string.Empty;
            for (long rest = number; rest != 0; rest /= 36)
            {
                result += alphabet[Convert.ToInt32(rest % 36)].ToString();
            }
            return new string(result.Reverse().ToArray());
        }

        /// <summary>
        /// Seconds since midnight: 01:02:03 gives 3723.
        /// </summary>
        public static int GetSeconds(DateTime time)
        {
            return time.Hour * 3600 + time.Minute * 60 + time.Second;
        }

        /// <summary>
        /// High 32 bits hold the kiosk id, low 32 bits the seconds since 2008-01-01, for example
        /// kiosk 5 gives 5*2^32 + seconds. Calls are held at least a second apart so that ids stay
        /// distinct.
        /// </summary>
        public static long GetUniqueId(int kioskId, bool uniqueOnly = true)
        {
            lock (GetUniqueIdLocker)
            {
                DateTime now = DateTime.Now;
                TimeSpan elapsed = now - lastOpenPaymentDate;
                // A non-short-circuit & is used; with uniqueOnly false the wait is skipped and
                // duplicate ids within one second are possible.
                if (elapsed.TotalSeconds < 1 & uniqueOnly)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1 - elapsed.TotalSeconds));
                    now = DateTime.Now;
                }

                // Shifts the kiosk id above the 32-bit seconds field so the OR below cannot mix
                // the two parts.
                long kioskPart = kioskId * 4294967296L;
                // Local-kind date compared with a UTC time, so the epoch is read as a wall-clock
                // value.
                DateTime baseDate = new DateTime(2008, 1, 1);
                TimeSpan sinceBase = now.ToUniversalTime() - baseDate;
                uint seconds = Convert.ToUInt32(sinceBase.TotalSeconds);
                long id = kioskPart | seconds;
                lastOpenPaymentDate = now;
                return id;
            }
        }

        /// <summary>
        /// Returns an empty string when the node or the match is missing; a malformed XPath still
        /// throws.
        /// </summary>
        public static string GetNodeValue(XmlNode xml, string path)
        {
            string value = string.Empty;
            if (xml != null)
            {
                XmlNode node = xml.SelectSingleNode(path);
                if (node != null)
                {
                    value = node.InnerText;
                }
            }
            return value;
        }
    }
}
