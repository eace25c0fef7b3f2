// Stand-in for the kiosk's NFC card reader and its device library's search (neither is part of
// the project; the reader is a USB device). The readers attached to this machine are the files
// in ReadersFolder, one JSON file a reader ({"Model": "...", "Serial": "..."}): Search finds the
// first of them and opens it, and finds nothing while the folder holds none. No card is ever read.
using System;
using System.IO;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Card;
using Interfaces.Device;
using Interfaces.Device.Readers.Nfc;
using log4net;
using Newtonsoft.Json;

namespace NfcReader
{
    public class NfcReaderSearchManager : IDeviceSearchManager<INfcReader>
    {
        internal static readonly ILog Logger = LogManager.GetLogger("NfcReader");
        private readonly AttachedNfcReader _device = new AttachedNfcReader();

        /// <summary>
        /// Where the attached readers are described; default &lt;root&gt;/Dispatcher/Devices/Nfc.
        /// </summary>
        public static string ReadersFolder { get; set; } = Path.Combine(
            Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.DirectorySeparatorChar.ToString() : Environment.SystemDirectory),
            "Dispatcher", "Devices", "Nfc");

        public INfcReader Device => _device;

        public bool Search()
        {
            _device.Close();
            var file = Directory.Exists(ReadersFolder) ? Directory.GetFiles(ReadersFolder, "*.json").OrderBy(o => o, StringComparer.Ordinal).FirstOrDefault() : null;
            if (file == null)
            {
                Logger.InfoFormat("NFC Reader не підключено ({0})", ReadersFolder);
                return false;
            }
            _device.Open(file);
            return true;
        }

        /// <summary>
        /// Releases the reader; a later Search finds it again.
        /// </summary>
        public void Dispose() => _device.Close();

        public bool Open(bool needPing = false) => throw new NotSupportedException();
        public void Close() => throw new NotSupportedException();
        public void CheckDevice() => throw new NotSupportedException();
        public bool IsBusy => throw new NotSupportedException();
    }

    internal sealed class AttachedNfcReader : INfcReader
    {
        private Description _description;

        private sealed class Description
        {
            public string Model { get; set; }
            public string Serial { get; set; }
        }

        public bool IsInitialized { get; private set; }

        public bool? ІsFound { get; set; }

        internal void Open(string file)
        {
            _description = JsonConvert.DeserializeObject<Description>(File.ReadAllText(file)) ?? new Description();
            IsInitialized = true;
            NfcReaderSearchManager.Logger.InfoFormat("NFC Reader {0} ({1}) відкрито", _description.Model, _description.Serial);
        }

        public void Close()
        {
            IsInitialized = false;
        }

        public string GetModel() => _description?.Model;

        public string GetSerial() => throw new NotSupportedException();
        public bool Open() => throw new NotSupportedException();

        public void Dispose() => Close();

        public event EventHandler<CommandResult<CardData>> CardInserted;
        public event EventHandler CardRemoved;
        public bool HasCard => throw new NotSupportedException();
        public CardData CurrentCard => throw new NotSupportedException();
    }
}
