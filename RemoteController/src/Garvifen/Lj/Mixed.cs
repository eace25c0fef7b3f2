using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System;
using Microsoft.Win32;
using System.Diagnostics;

using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.Lj;


using System.Net.NetworkInformation;

namespace Garvifen.Lj
{
    public static class Mixed
    {
        public static void CopySystemJournals(string journalName, string path)
        {
            CopySystemJournals(journalName, path, new DateTimeRange());
        }

        /// <summary>
        /// Exports entries newest first, one line per entry, fields separated by ';', encoded in
        /// code page 1251. Messages can contain ';' and line breaks, so lines do not always split
        /// cleanly.
        /// </summary>
        public static void CopySystemJournals(string journalName, string path, DateTimeRange range)
        {
            EventLog eventLog = new EventLog(journalName);
            EventLogEntryCollection entrys = eventLog.Entries;
            using (var fileStream = new StreamWriter(path, false, Encoding.GetEncoding(1251)))
            {
                for (int i = entrys.Count - 1; i >= 0; i--)
                {
                    var log = entrys[i];
                    if(!range.InRange(log.TimeGenerated)) 
                        continue;
                    var text = string.Format("{0};{1};{2};{3};{4};{5};{6}",
                                        log.TimeGenerated, log.Source, log.EntryType, log.InstanceId,
                                        log.Category, log.UserName, log.Message);
                    // A message already ending in CRLF gets no second line break.
                    if (text.EndsWith("\r\n"))
                        fileStream.Write(text);
                    else fileStream.WriteLine(text);

                }
                fileStream.Close();
            }
        }

    }
}
