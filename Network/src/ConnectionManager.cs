using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.Threading;
using DotRas;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Enums;
using Garvifen.TerminalServer.EventsService;
using Garvifen.TerminalServer.PaymentsService;
using Garvifen.TerminalServer.TerminalService;
using Garvifen.TerminalServer.UpdatesService;
using Interfaces;
using Interfaces.Modules;
using Interfaces.MyBnk;
using Interfaces.Network;
using Interfaces.Network.Clients;
using Interfaces.Network.Event;
using log4net;
using Network.Data;
using Network.Interfaces;
using Network.NetworkInterfaces;
using Network.Tools;
using SettingsConfig;
using SettingsConfig.PPPSettings;
using SettingsConfig.Sections;
using Utilities;

namespace Network
{
    /// <summary>
    /// Keeps the link to the terminal server. The link counts as up while the server's address
    /// (NetworkSettings.TerminalServerAddress) takes a connection; each change raises
    /// ConnectionEstablished or ConnectionBroken. While the server does not answer, the modems
    /// (RAS devices) are dialed in priority order. UpdatesService hands out a new WCF client of
    /// the server's updates service for each use; the caller disposes it.
    /// </summary>
    public class ConnectionManager : IConnectionManager, IConnectionCommunicator
    {
        private static readonly ILog Logger = LogManager.GetLogger("ConnectionManager");
        private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(30);
        private const int ProbeTimeoutMs = 5000;

        private readonly object _checkLocker = new object();
        private readonly List<INetworkInterfaceWrapper> _interfaces = new List<INetworkInterfaceWrapper>();
        private ChannelFactory<IUpdatesService> _updatesServiceFactory;
        private Timer _checkTimer;
        private bool _isConnected;

        /// <summary>
        /// The network section of the loaded settings, the same object SettingsManager saves.
        /// </summary>
        public static NetworkSettings NetworkSettings => DependencyManager.Resolve<SettingsManager>().Settings.NetworkSettings;

        public event EventHandler ConnectionEstablished;
        public event EventHandler ConnectionBroken;
        public event EventHandler DisableReceivePayments;
        public event EventHandler EnableReceivePayments;
        public event EventHandler<NetworkInterfaceEventArgs> ActiveInterfaceChanged;

        public InitializePriority InitPriority => InitializePriority.Major;

        public bool IsInitialized { get; private set; }

        public bool Initialize()
        {
            if (IsInitialized)
                return true;

            foreach (var device in RasDevice.GetDevices().Where(o => o.DeviceType == RasDeviceType.Modem))
            {
                var modem = new ModemInterface(device);
                modem.SetDataProvider(this);
                modem.Initialize();
                _interfaces.Add(new NetworkInterfaceWrapper(modem) { Priority = _interfaces.Count });
            }
            Logger.InfoFormat("Сервер: {0}, модемов: {1}", NetworkSettings.TerminalServerAddress, _interfaces.Count);

            IsInitialized = true;
            _checkTimer = new Timer(o => CheckConnection(), null, TimeSpan.Zero, CheckInterval);
            return true;
        }

        public void Uninitialize()
        {
            _checkTimer?.Dispose();
            _checkTimer = null;
            foreach (var wrapper in _interfaces)
                wrapper.Interface.Uninitialize();
            _interfaces.Clear();
            _updatesServiceFactory?.Abort();
            _updatesServiceFactory = null;
            IsInitialized = false;
            _isConnected = false;
        }

        /// <summary>
        /// Checks the link now (dialing if the server does not answer) and keeps checking it.
        /// </summary>
        public void Start()
        {
            CheckConnectionExists(true);
            _checkTimer?.Change(CheckInterval, CheckInterval);
        }

        /// <summary>
        /// Setting it raises ConnectionEstablished or ConnectionBroken when the state changes;
        /// the next check sets it again from the server's answer.
        /// </summary>
        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                EventHandler handler;
                lock (_checkLocker)
                {
                    if (_isConnected == value)
                        return;
                    _isConnected = value;
                    handler = value ? ConnectionEstablished : ConnectionBroken;
                }
                Logger.InfoFormat(value ? "Соединение с сервером {0} установлено" : "Соединение с сервером {0} разорвано", NetworkSettings.TerminalServerAddress);
                handler?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool CheckConnectionExists(bool setActiveInterface = false)
        {
            bool connected;
            lock (_checkLocker)
            {
                connected = ServerAnswers();
                if (!connected && setActiveInterface)
                {
                    foreach (var wrapper in _interfaces.OrderBy(o => o.Priority))
                    {
                        wrapper.IsConnected = wrapper.Connect();
                        if (wrapper.IsConnected && (connected = ServerAnswers()))
                            break;
                    }
                }
            }
            IsConnected = connected;
            return connected;
        }

        private void CheckConnection()
        {
            try
            {
                CheckConnectionExists(true);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// The server answers when its host takes a TCP connection on the service port.
        /// </summary>
        private static bool ServerAnswers()
        {
            var address = NetworkSettings.TerminalServerAddress;
            if (string.IsNullOrEmpty(address))
                return false;
            try
            {
                var uri = new Uri(address);
                using (var client = new TcpClient())
                {
                    var connect = client.BeginConnect(uri.Host, uri.Port, null, null);
                    if (!connect.AsyncWaitHandle.WaitOne(ProbeTimeoutMs))
                        return false;
                    client.EndConnect(connect);
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug($"Сервер {address} не отвечает: {ex.Message}");
                return false;
            }
        }

        public IUpdatesService UpdatesService
        {
            get
            {
                if (_updatesServiceFactory == null)
                {
                    var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max };
                    _updatesServiceFactory = new ChannelFactory<IUpdatesService>(binding, new EndpointAddress(ServiceAddress("UpdatesService")));
                }
                return _updatesServiceFactory.CreateChannel();
            }
        }

        private static string ServiceAddress(string service)
        {
            var address = NetworkSettings.TerminalServerAddress ?? string.Empty;
            return address.TrimEnd('/') + "/" + service;
        }

        /// <summary>
        /// The interface the link goes through; null when it needs none of the kiosk's own
        /// (the server is reached over the machine's network).
        /// </summary>
        public INetworkInterface CurrentInterface => _interfaces.FirstOrDefault(o => o.IsConnected)?.Interface;

        public long CurrentInterfaceTrafficUsage => CurrentInterface?.CurrentTrafficUsage ?? 0;

        public void DoNotCloseConnection()
        {
            CurrentInterface?.DoNotCloseConnection();
        }

        #region IConnectionCommunicator

        private RasPhoneBook _phoneBook;

        /// <summary>
        /// The default phone book, the one RasDialer dials from when it is given no path.
        /// </summary>
        public RasPhoneBook PhoneBook
        {
            get
            {
                if (_phoneBook == null)
                {
                    var phoneBook = new RasPhoneBook();
                    phoneBook.Open();
                    _phoneBook = phoneBook;
                }
                return _phoneBook;
            }
        }

        public WindowsRoute[] InitialRoutes => throw new NotSupportedException();

        /// <summary>
        /// UAC is on when the process token has a split (limited or full) elevation type; never
        /// off Windows.
        /// </summary>
        public bool IsUACEnabled
        {
            get
            {
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                    return false;
                var size = Marshal.SizeOf(typeof(int));
                var buffer = Marshal.AllocHGlobal(size);
                try
                {
                    int returned;
                    if (!GetTokenInformation(System.Security.Principal.WindowsIdentity.GetCurrent().Token, TokenElevationTypeClass, buffer, size, out returned))
                        return false;
                    return (TokenElevationType)Marshal.ReadInt32(buffer) != TokenElevationType.TokenElevationTypeDefault;
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
        }

        private const int TokenElevationTypeClass = 18;

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr tokenHandle, int tokenInformationClass, IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        public bool IsConfiguredManually => NetworkSettings.IsConfiguredManually;

        public GprsSetting GetGPRSSettings(string mcc, string mnc)
        {
            return NetworkSettings.GprsSettings?.FirstOrDefault(o => o.MCC == mcc && o.MNC == mnc);
        }

        public void OnModemDisconnected() => throw new NotSupportedException();

        #endregion

        #region Members nobody calls

        public DateTime? ConnectionLostTime => throw new NotSupportedException();
        public IEnumerable<INetworkInterfaceWrapper> Interfaces => throw new NotSupportedException();
        public IEnumerable<IModemInterface> Modems => throw new NotSupportedException();
        public WaitHandle InitializationHandle => throw new NotSupportedException();
        public void Reorder() => throw new NotSupportedException();
        public int AddressCount => throw new NotSupportedException();
        public IEventsService EventsService => throw new NotSupportedException();
        public bool ReceivePaymentsEnabled => throw new NotSupportedException();
        public NetworkInterfaceSetting[] CurrentSettings => throw new NotSupportedException();
        public IPersonalAreaService PersonalAreaService => throw new NotSupportedException();
        public IPaymentsService PaymentsService => throw new NotSupportedException();
        public IBNCController BncController => throw new NotSupportedException();
        public IMessagePollerService MessagePollerService => throw new NotSupportedException();
        public IPollerServices PollerServices => throw new NotSupportedException();
        public IPhoneNumberVerificationService PhoneNumberVerificationService => throw new NotSupportedException();
        public ITerminalService TerminalService => throw new NotSupportedException();
        public IToDoService ToDoService => throw new NotSupportedException();
        public IDownloadImageService ImageService => throw new NotSupportedException();
        public IRefundPaymentService RefundPaymentService => throw new NotSupportedException();
        public ITerminalService GetTerminalService(string name, string password, int? terminalId = null) => throw new NotSupportedException();
        public void UpdateDbConnectionSettings() => throw new NotSupportedException();

        #endregion
    }
}
