using System;
using Microsoft.Win32;
using log4net;

namespace Utilities
{
    /// <summary>
    /// Windows facts read from the registry. Where they can't be read (not Windows) the value is
    /// null.
    /// </summary>
    public static class Win32Helper
    {
        private static readonly ILog Logger = LogManager.GetLogger("Win32Helper");

        /// <summary>
        /// The Windows product key, decoded from DigitalProductId (bytes 52-66, base 24).
        /// </summary>
        public static string WindowsProductKey
        {
            get
            {
                try
                {
                    using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32)
                        .OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                    {
                        var digitalProductId = key?.GetValue("DigitalProductId") as byte[];
                        return digitalProductId == null ? null : DecodeProductKey(digitalProductId);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("Не удалось прочитать ключ продукта Windows", ex);
                    return null;
                }
            }
        }

        private static string DecodeProductKey(byte[] digitalProductId)
        {
            const string digits = "BCDFGHJKMPQRTVWXY2346789";
            const int keyOffset = 52;
            var isWin8 = (digitalProductId[66] / 6) & 1;
            digitalProductId[66] = (byte)((digitalProductId[66] & 0xf7) | (isWin8 & 2) * 4);
            var key = string.Empty;
            var last = 0;
            for (var i = 24; i >= 0; i--)
            {
                var current = 0;
                for (var j = 14; j >= 0; j--)
                {
                    current = current * 256 ^ digitalProductId[j + keyOffset];
                    digitalProductId[j + keyOffset] = (byte)(current / 24);
                    current %= 24;
                    last = current;
                }
                key = digits[current] + key;
            }
            if (isWin8 == 1)
                key = key.Substring(1, last) + "N" + key.Substring(last + 1);
            for (var i = 5; i < key.Length; i += 6)
                key = key.Insert(i, "-");
            return key;
        }
    }
}
