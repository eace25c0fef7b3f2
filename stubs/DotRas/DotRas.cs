// Stand-in for the DotRas library (Windows RAS dialing over rasapi32; not served by any registry
// and not usable off Windows). It holds the members the modem code calls and does no dialing:
// there are no RAS devices and no active connections, a phone book keeps its entries in memory
// only, and Dial throws a RasException saying that RAS is not available here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Runtime.InteropServices;

namespace DotRas
{
    /// <summary>
    /// The kinds of RAS device, as strings (the values RAS gives them).
    /// </summary>
    public static class RasDeviceType
    {
        public const string Modem = "modem";
    }

    public enum RasEncryptionType
    {
        Optional = 3
    }

    public sealed class RasDevice
    {
        private RasDevice(string name, string deviceType)
        {
            Name = name;
            DeviceType = deviceType;
        }

        public string Name { get; }
        public string DeviceType { get; }

        /// <summary>
        /// The RAS devices of this machine: none here.
        /// </summary>
        public static ReadOnlyCollection<RasDevice> GetDevices() => new ReadOnlyCollection<RasDevice>(new List<RasDevice>());
    }

    /// <summary>
    /// The handle of a dialed connection.
    /// </summary>
    public sealed class RasHandle : SafeHandle
    {
        public RasHandle() : base(IntPtr.Zero, true)
        {
        }

        public override bool IsInvalid => handle == IntPtr.Zero;

        protected override bool ReleaseHandle() => true;
    }

    public sealed class RasLinkStatistics
    {
        public long BytesTransmitted { get; set; }
        public long BytesReceived { get; set; }
    }

    public sealed class RasConnection
    {
        public RasDevice Device { get; set; }
        public RasHandle Handle { get; set; }
        public string EntryName { get; set; }

        /// <summary>
        /// The active RAS connections: none here.
        /// </summary>
        public static ReadOnlyCollection<RasConnection> GetActiveConnections() => new ReadOnlyCollection<RasConnection>(new List<RasConnection>());

        public RasLinkStatistics GetConnectionStatistics() => new RasLinkStatistics();

        public void HangUp(int pollingInterval, bool closeAllReferences)
        {
        }
    }

    public sealed class RasEntryOptions
    {
        public bool CustomScript { get; set; }
        public bool DisableLcpExtensions { get; set; }
        public bool DoNotNegotiateMultilink { get; set; }
        public bool ModemLights { get; set; }
        public bool PreviewPhoneNumber { get; set; }
        public bool RemoteDefaultGateway { get; set; }
        public bool RequireEncryptedPassword { get; set; }
        public bool RequireDataEncryption { get; set; }
        public bool RequireMSEncryptedPassword { get; set; }
        public bool PreviewDomain { get; set; }
        public bool RequirePap { get; set; }
        public bool RequireChap { get; set; }
        public bool RequireSpap { get; set; }
        public bool RequireMSChap { get; set; }
        public bool RequireMSChap2 { get; set; }
        public bool ShowDialingProgress { get; set; }
        public bool SharePhoneNumbers { get; set; }
        public bool SharedPhoneNumbers { get; set; }
    }

    public sealed class RasEntry
    {
        private NetworkCredential _credentials;

        public RasEntry(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public string PhoneNumber { get; set; }
        public RasDevice Device { get; set; }
        public RasEntryOptions Options { get; } = new RasEntryOptions();
        public RasEncryptionType EncryptionType { get; set; }
        public int IdleDisconnectSeconds { get; set; }
        public int RedialPause { get; set; }
        public int RedialCount { get; set; }

        public static RasEntry CreateDialUpEntry(string name, string phoneNumber, RasDevice device) =>
            new RasEntry(name) { PhoneNumber = phoneNumber, Device = device };

        /// <summary>
        /// Saves the entry to its phone book; the phone book lives in memory here.
        /// </summary>
        public bool Update() => true;

        public bool UpdateCredentials(NetworkCredential credentials)
        {
            _credentials = credentials;
            return true;
        }

        public NetworkCredential GetCredentials() => _credentials;
    }

    /// <summary>
    /// A phone book, its entries in memory.
    /// </summary>
    public sealed class RasPhoneBook : IDisposable
    {
        public ICollection<RasEntry> Entries { get; } = new List<RasEntry>();

        /// <summary>
        /// Opens the default phone book: an empty one here.
        /// </summary>
        public void Open()
        {
        }

        public void Dispose()
        {
        }
    }

    public sealed class RasDialer : IDisposable
    {
        public string EntryName { get; set; }
        public string PhoneNumber { get; set; }
        public NetworkCredential Credentials { get; set; }

        /// <summary>
        /// RAS does not exist here: dialing always fails (error 711, the RAS manager could not start).
        /// </summary>
        public RasHandle Dial()
        {
            throw new RasException(711, $"RAS is not available here; {EntryName} is not dialed");
        }

        public void Dispose()
        {
        }
    }

    public class RasException : Exception
    {
        public RasException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
