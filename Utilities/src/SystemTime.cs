using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using log4net;

namespace Utilities
{
    /// <summary>
    /// Sets the system clock (UTC) and the time zone. On Windows this is the real call
    /// (kernel32 SetSystemTime, tzutil); off Windows nothing is changed: the request is only logged
    /// and recorded in Requests.
    /// </summary>
    public static class SystemTime
    {
        private static readonly ILog Logger = LogManager.GetLogger("SystemTime");

        /// <summary>
        /// Windows SYSTEMTIME; SetSystemTime ignores dayOfWeek.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SYSTEMTIME
        {
            public short year;
            public short month;
            public short dayOfWeek;
            public short day;
            public short hour;
            public short minute;
            public short second;
            public short milliseconds;

            public override string ToString()
            {
                return string.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}.{6:000} UTC", year, month, day, hour, minute, second, milliseconds);
            }
        }

        /// <summary>
        /// What reached this class, in order (the last 100): "SetSystemTime ..." or
        /// "SetSystemTimeZone ...".
        /// </summary>
        public static readonly List<string> Requests = new List<string>();

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("kernel32.dll", EntryPoint = "SetSystemTime", SetLastError = true)]
        private static extern bool SetSystemTimeNative(ref SYSTEMTIME time);

        public static bool SetSystemTime(ref SYSTEMTIME time)
        {
            Record("SetSystemTime " + time);
            if (!IsWindows)
                return false;
            var result = SetSystemTimeNative(ref time);
            if (!result)
                Logger.ErrorFormat("SetSystemTime: ошибка {0}", Marshal.GetLastWin32Error());
            return result;
        }

        public static void SetSystemTimeZone(string timeZoneId)
        {
            Record("SetSystemTimeZone " + timeZoneId);
            if (!IsWindows)
                return;
            using (var process = Process.Start(new ProcessStartInfo("tzutil.exe", "/s \"" + timeZoneId + "\"") { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
            }
            TimeZoneInfo.ClearCachedData();
        }

        private static void Record(string request)
        {
            lock (Requests)
            {
                Requests.Add(request);
                if (Requests.Count > 100)
                    Requests.RemoveAt(0);
            }
            Logger.Info(IsWindows ? request : request + " (не Windows: системное время не меняется, запрос только записан)");
        }
    }
}
