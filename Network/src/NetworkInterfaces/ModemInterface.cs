using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO.Ports;

using DotRas;

using Interfaces.Network;
using Interfaces.Network.Enums;

using Microsoft.Win32;

using Network.Commands;
using Network.Data;
using Network.Helpers;
using Network.Interfaces;
using Network.Tools;

using Garvifen.BusinessObjects.ATCommands;

using SerialPortLib;

using SettingsConfig;
using PPPSettings = SettingsConfig.PPPSettings;

using Utilities;
using Utilities.ExtensionHelpers;

namespace Network.NetworkInterfaces
{
    sealed class ModemInterface : IModemInterface, IEquatable<ModemInterface>
    {
        private static readonly int[] PredefinedBaudRates = new[] { 115200, 57600, 56000, 38400, 33600, 28800, 19200, 14400, 9600, 4800 };
        private static readonly object _safeCommandLock = new object();
        private readonly object portLocker = new object();

        private const int SafeCommandLockTimeoutMs = 5 * 1000;
        private const int SafeCommandLockConnectTimeoutMs = 30 * 1000;
        private const int UssdInterval = 2000;

        private readonly Dictionary<string, int> workingPortSpeeds = new Dictionary<string, int>(5);
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger("ModemInterface");

        private readonly string _phoneNumberRetrievalIsDisabledMessage = "Phone number retrieval is disabled";

        private DateTime lastBalanceCheckDate;
        private readonly RasDevice device;
        private string balance;
        private string _phoneNumber;
        private bool _doNotCloseConnection;
        private RasHandle currentRasHandle;
        private IConnectionCommunicator dataProvider;
        private string imsi;
        private SerialPortData modemPortData;
        private SerialPortData interfacePortData;
        private bool simSlotsDetected;
        private bool lastConnectionError;
        private bool hadSuccessConnections;
        private bool cfunFixTried;
        private string locationData;
        private string modemAttachedSerialName;
        private long lastSeanceTrafficUsage;
        private long savedTrafficUsage;
        private int signalQuality;
        private bool usePduEncoding;
        private bool isCDMA;
        private int[] availableSimSlots;
        private readonly System.Timers.Timer trafficSaveTimer;
        private bool provideRealtimeData;
        private System.Threading.Timer _timer;

        #region Constructor
        public ModemInterface(RasDevice modem)
        {
            device = modem;
            trafficSaveTimer = new System.Timers.Timer(1000) { AutoReset = true };
            trafficSaveTimer.Elapsed += (a, c) => SaveCurrentSeanceTrafficUsage();
        }

        #endregion

        public SimStatus? SimStatus { get; private set; }

        private PPPSettings.GprsSetting GprsSetting => dataProvider.GetGPRSSettings(MCC, MNC);

        public string AttachedPort => modemAttachedSerialName;

        private bool IsHandleActive => currentRasHandle != null && !currentRasHandle.IsInvalid && !currentRasHandle.IsClosed;

        private RasConnection CurrentConnection
        {
            get
            {
                try
                {
                    return RasConnection.GetActiveConnections().FirstOrDefault(
                        o => o.Device.Name == Name || IsHandleActive && o.Handle.Equals(currentRasHandle));
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                    return null;
                }
            }
        }

        private bool IsMultiSim => availableSimSlots != null && availableSimSlots.Length > 1;

        private void InitializeSerial(IEnumerable<string> additionalSerialsToCheck)
        {
            using (SerialPortIO port = GetComPort(modemAttachedSerialName))
            {
                if (CheckPort(port))
                {
                    modemPortData = new SerialPortData
                    {
                        BaudRate = port.BaudRate,
                        PortName = port.PortName
                    };
                }
            }

            foreach (string name in additionalSerialsToCheck)
            {
                using (SerialPortIO port = GetComPort(name))
                {
                    if (CheckPort(port) && ATCommand.Send(port.InternalPort, "AT+GMI", false, null, true).IsCorrect)
                    {
                        interfacePortData = new SerialPortData
                        {
                            BaudRate = port.BaudRate,
                            PortName = port.PortName
                        };
                        break;
                    }
                }
            }
        }

        private bool CheckPort(SerialPortIO port)
        {
            if (port == null)
                return false;

            var res = false;

            try
            {
                res = IsAlive(port);
                return res;
            }
            catch (Exception e)
            {
                Logger.Error($"Ошибка проверки порта {port.PortName}: {e.Message}", e);
                return false;
            }
            finally
            {
                if (!res)
                    ClosePort(port);
            }
        }

        public bool Equals(ModemInterface other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return Equals(device, other.device);
        }

        #region ConnectionManager

        public bool IsRasInterface => true;

        public NetworkInterface PhysicalInterface
        {
            get
            {
                RasConnection connection = CurrentConnection;
                if (connection != null)
                {
                    try
                    {
                        return NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(
                       o =>
                       o.OperationalStatus == OperationalStatus.Up && o.NetworkInterfaceType == NetworkInterfaceType.Ppp && o.Name == connection.EntryName);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.Message, ex);
                    }
                }
                return null;
            }
        }

        public string UnicastIP
        {
            get
            {
                NetworkInterface ni = PhysicalInterface;
                if (ni == null)
                {
                    return string.Empty;
                }

                UnicastIPAddressInformation unicast = ni.GetIPProperties().UnicastAddresses.FirstOrDefault(
                    o => o.Address.AddressFamily == AddressFamily.InterNetwork);
                if (unicast != null)
                {
                    return unicast.Address.ToString();
                }

                return string.Empty;
            }
        }

        public string GatewayIP => UnicastIP;

        public IEnumerable<string> DnsAdresses
        {
            get
            {
                IPInterfaceProperties property = PhysicalInterface?.GetIPProperties();
                return property?.DnsAddresses.Select(r => r.ToString());
            }
        }

        public NetworkStatus Status
        {
            get
            {
                RasConnection connection = CurrentConnection;
                NetworkInterface physicalInterface = PhysicalInterface;
                if (modemPortData == null)
                {
                    return NetworkStatus.NotAvaialable;
                }

                if (connection == null)
                {
                    if (lastConnectionError)
                    {
                        return NetworkStatus.Error;
                    }

                    return NetworkStatus.Disconnected;
                }


                if (physicalInterface != null)
                {
                    return NetworkStatus.Connected;
                }

                return NetworkStatus.Unavailable;
            }
        }

        public bool IsSimOK => isCDMA || SimStatus.HasValue && SimStatus.Value == Data.SimStatus.Ready;

        public InterfaceType Type => InterfaceType.Modem;

        public string FullName => $"{Manufacturer} {Model}";

        public string SerialNumber => $"IMEI: {IMEI}; IMSI: {IMSI}; ICCID: {ICCID}, PhoneNumber: {PhoneNumber},";

        public string Description => MNC;

        public string Info => $"{FullName} ({OperatorName} {SignalQuality}%) [{Status}]";

        #endregion

        public bool IsCDMAModem
        {
            get { return isCDMA; }
        }

        public string Name
        {
            get
            {
                if (device != null)
                {
                    return device.Name;
                }

                return string.Empty;
            }
        }

        public void SetDataProvider(IConnectionCommunicator provider)
        {
            dataProvider = provider;
        }

        public void Uninitialize()
        {
            try
            {
                Disconnect();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        public bool Connect()
        {
            bool lockTaken = false;
            // Connect waits up to 30 s for the shared lock. On timeout it logs the failure and
            // still goes on to dial without the lock. lockTaken guards Exit so the monitor is
            // never released when it is not held.
            if (Monitor.TryEnter(_safeCommandLock, SafeCommandLockConnectTimeoutMs))
            {
                lockTaken = true;
            }
            else
            {
                Logger.Info("Не вдалося отримати блокування.");
            }

            try
            {
                // This clears the one-reset-per-Connect guard so TryFixModem may send CFUN once
                // again for this call.
                cfunFixTried = false;
                return IsMultiSim ? ConnectInternalMulti() : ConnectInternal();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                return false;
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(_safeCommandLock);
                }
            }
        }

        /// <summary>
        /// Tries each SIM slot in ascending order and stops at the first slot that connects. Slot 0
        /// is skipped for switching only when the modem already reports slot 0, so no CFUN cycle is
        /// spent on it.
        /// </summary>
        private bool ConnectInternalMulti()
        {
            int currentSim = CurrentSimNumber;
            Logger.InfoFormat("Текущая сим-карта: {0}", currentSim);

            for (int slot = 0; slot < availableSimSlots.Length; slot++)
            {
                bool simChanged = true;
                bool simReady = true;

                // The loop index is passed to AT+QDSIM as the slot number. This assumes slots run
                // 0..n-1, because availableSimSlots is sorted but its values are not used here.
                if (slot != 0 || currentSim != 0)
                {
                    simReady = SwitchToSimCard(slot);
                }
                else
                {
                    simChanged = false;
                }

                if (!simReady)
                {
                    continue;
                }

                // After a switch, the IMSI, MCC/MNC and GPRS settings may belong to another
                // operator, so the device info is re-read before dialing. If the port fails here,
                // the whole loop is abandoned.
                if (simChanged)
                {
                    try
                    {
                        using (SerialPortIO port = WorkingPort)
                        {
                            UpdateDeviceInfo(port.InternalPort);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex.Message, ex);
                        break;
                    }
                }

                // Each slot gets its own chance at a CFUN reset.
                cfunFixTried = false;
                if (ConnectInternal())
                {
                    return true;
                }
            }

            return false;
        }

        private int CurrentSimNumber
        {
            get
            {
                try
                {
                    using (SerialPortIO port = WorkingPort)
                    {
                        return CurrentSimSlot(port.InternalPort);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                }
                // When the port cannot be opened or the slot cannot be parsed, slot 0 is assumed.
                // ConnectInternalMulti then treats slot 0 as the current slot and does not switch
                // to it.
                return 0;
            }
        }

        private bool SwitchToSimCard(int slotNumber)
        {
            Logger.InfoFormat("Переключение на сим-карту #{0}", slotNumber);
            try
            {
                using (SerialPortIO port = WorkingPort)
                {
                    // The radio is turned off before changing slots, and the response is only
                    // logged. The switch is attempted whether or not CFUN=0 succeeded.
                    ATCommand offCommand = ATCommand.Send(port.InternalPort, "AT+CFUN=0", false, TimeSpan.FromSeconds(10), true);
                    Logger.Debug(offCommand.Response);

                    ATCommand switchCommand = ATCommand.Send(port.InternalPort, $"AT+QDSIM={slotNumber}", false, null, true);
                    if (switchCommand.IsCorrect)
                    {
                        // The radio is turned back on only when the switch succeeded. If the
                        // switch failed, the modem is left at CFUN=0.
                        ATCommand.Send(port.InternalPort, "AT+CFUN=1", false, TimeSpan.FromSeconds(10), true);
                        Logger.InfoFormat("Переключение на сим-карту #{0} завершено", slotNumber);
                        return true;
                    }

                    Logger.DebugFormat("switchCmd: {0}", switchCommand.Response);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }

            Logger.InfoFormat("Переключение на сим-карту #{0} неуспешно", slotNumber);
            return false;
        }

        private int CurrentSimSlot(SerialPort port)
        {
            Logger.Debug("Определение текущей симкарты");
            ATCommand command = ATCommand.Send(port, "AT+QDSIM?", false, TimeSpan.FromSeconds(5), true);
            if (command.IsCorrect)
            {
                // Only one digit is captured, so slot numbers 10 and above would not be read
                // correctly.
                Match match = Regex.Match(command.Response, "\\+QDSIM: (\\d)");
                if (match.Success)
                {
                    return ConverterHelper.ToInt(match.Groups[1].Value);
                }
            }

            throw new ArgumentException("Не удалось определить текущий слот сим-карты. Ответ:" + command.Response);
        }

        /// <summary>
        /// Dials once. On failure it may reset the modem through TryFixModem and retry recursively.
        /// The recursion is bounded because TryFixModem returns true at most once per cfunFixTried
        /// cycle.
        /// </summary>
        private bool ConnectInternal()
        {
            try
            {
                if (Status == NetworkStatus.Connected)
                {
                    return true;
                }

                RasEntry entry = CurrentRasEntry;
                if (entry == null)
                {
                    Logger.WarnFormat("Модем {0} не найден или отключен", Name);
                    return false;
                }

                // This pause follows the fixed USSD/command interval before touching the modem
                // again, for example after a SIM switch or a balance query.
                Thread.Sleep(UssdInterval);
                Logger.DebugFormat("Инициализация подключения через модем {0}...", Name);
                // Any existing connection on this device is hung up before dialing, so Dial never
                // competes with a stale session.
                CloseCurrentConnection();
                // Called before dialing as well. It acts only when the previous attempt failed
                // with a RasException and no dial had succeeded yet.
                TryFixModem();
                Logger.DebugFormat("Начало подключения через модем {0}", Name);
                Dial(entry);
                UpdateDeviceData();
                trafficSaveTimer.Start();
                lastConnectionError = false;
                hadSuccessConnections = true;
                return true;
            }
            catch (RasException ex)
            {
                // Clearing hadSuccessConnections here is what allows TryFixModem to act on the
                // recursive retry below.
                hadSuccessConnections = false;
                lastConnectionError = true;
                Logger.Error($"Код: {ex.ErrorCode}. Сообщение: {ex.Message}", ex);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                Logger.Debug(ex.StackTrace);
            }

            // Non-RAS exceptions leave lastConnectionError unchanged. After such an exception, a
            // reset only happens if an earlier RAS error set the flag.
            if (TryFixModem())
            {
                Logger.Info("Попытка переподключения...");
                return ConnectInternal();
            }

            return false;
        }

        /// <summary>
        /// Resets the modem only when reset is enabled, the last dial failed with a RAS error, no
        /// dial has succeeded since, and no reset has been tried in this Connect call.
        /// </summary>
        private bool TryFixModem()
        {
            if (!ConnectionManager.NetworkSettings.EnableModemReset)
            {
                return false;
            }

            if (!lastConnectionError || hadSuccessConnections || cfunFixTried)
            {
                return false;
            }

            cfunFixTried = true;

            try
            {
                // Modems whose name starts with PANTECH get only CFUN=6. All others first need
                // CFUN=4, and CFUN=6 is skipped if CFUN=4 fails.
                if (Name.StartsWith("PANTECH", StringComparison.InvariantCultureIgnoreCase))
                {
                    return SendCFUN6();
                }

                return SendCFUN4() && SendCFUN6();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }

            return false;
        }

        private bool SendCFUN6()
        {
            using (SerialPortIO port = WorkingPort)
            {
                Logger.Info("Отсылаем команду AT+CFUN=6");
                if (port == null)
                {
                    Logger.Info("Не найден порт");
                    return false;
                }

                var command = new ATCommand("AT+CFUN=6");
                // CFUN=6 may reboot the modem before a normal reply arrives. That is presumably
                // why the send result, not IsCorrect, decides success here.
                if (command.Send(port.InternalPort, null, false, false))
                {
                    // This waits the configured reset timeout, in seconds, so the modem can come
                    // back before the port is reopened.
                    Thread.Sleep(TimeSpan.FromSeconds(ConnectionManager.NetworkSettings.ResetConnectionTimeout));
                    Logger.Info("Команда отправлена успешно");
                    return true;
                }
            }

            Logger.Info("Модем не поддерживает команду AT+CFUN=6");
            return false;
        }

        private bool SendCFUN4()
        {
            using (SerialPortIO port = WorkingPort)
            {
                Logger.Info("Отсылаем команду AT+CFUN=4");
                if (port == null)
                {
                    Logger.Info("Не найден порт");
                    return false;
                }

                if (ATCommand.Send(port.InternalPort, "AT+CFUN=4", false, null, false).IsCorrect)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(ConnectionManager.NetworkSettings.ResetConnectionTimeout));
                    Logger.Info("Команда выполнена успешно");
                    return true;
                }
            }

            Logger.Info("Модем не поддерживает команду AT+CFUN=4");
            return false;
        }

        private void UpdateDeviceData()
        {
            try
            {
                using (SerialPortIO port = WorkingPort)
                {
                    if (port != null)
                    {
                        // Device info is re-read only when the SIM was not ready, for example
                        // after a PIN or missing state. Signal and cell data are refreshed on
                        // every connect.
                        if (!IsSimOK)
                        {
                            UpdateDeviceInfo(port.InternalPort);
                        }

                        UpdateDeviceStatus(port.InternalPort);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Both steps always run. The result is true only if both succeeded, using a
        /// non-short-circuit &amp;.
        /// </summary>
        public bool Reconnect()
        {
            bool disconnected = Disconnect();
            bool connected = Connect();
            return disconnected & connected;
        }

        public bool Disconnect()
        {
            // DoNotCloseConnection skips exactly one Disconnect and then clears itself. The flag
            // is one-shot.
            if (_doNotCloseConnection)
            {
                _doNotCloseConnection = false;
                Logger.Info("Пропускаємо роз'єднання по причині DoNotCloseConnection");
                return true;
            }

            if (CurrentConnection == null)
            {
                Logger.DebugFormat("{0}: Соединение не активно", Name);
                return true;
            }

            Logger.DebugFormat("{0}: Разрыв соединения...", Name);

            try
            {
                // Traffic is added to savedTrafficUsage before hanging up, because the statistics
                // are lost once the connection closes.
                trafficSaveTimer.Stop();
                SaveCurrentTrafficStatistic();
                CloseCurrentConnection();
                CloseCurrentHandle();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                return false;
            }
            finally
            {
                Logger.DebugFormat("{0}: Соединение разорвано", Name);
            }
        }

        public bool DeviceIsPresent
        {
            get
            {
                var devices = RasDevice.GetDevices();
                if (devices == null)
                {
                    return false;
                }

                return devices.Any(o => IsDeviceEqual(o, Device));
            }
        }

        /// <summary>
        /// Returns the COM ports of the same USB composite device, excluding the modem's own port.
        /// It returns null on any error, and Initialize then goes on with no additional ports.
        /// </summary>
        private HashSet<string> DetectPorts()
        {
            try
            {
                string deviceId = DetectDeviceParameters();
                var ports = new HashSet<string>();

                if (!string.IsNullOrEmpty(deviceId) && deviceId.StartsWith("USB\\", StringComparison.InvariantCultureIgnoreCase))
                {
                    IEnumerable<string> compositePorts = FindCompositeSerialPorts(deviceId);
                    if (compositePorts != null)
                    {
                        foreach (string portName in compositePorts)
                        {
                            ports.Add(portName);
                        }
                    }
                }

                // This also sets modemAttachedSerialName as a side effect of
                // DetectDeviceParameters, so the removal has to come after that call.
                ports.RemoveWhere(o => o == modemAttachedSerialName);
                return ports;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                return null;
            }
        }

        public void Initialize()
        {
            CloseCurrentConnection();

            try
            {
                HashSet<string> ports = DetectPorts() ?? new HashSet<string>();
                ports.RemoveWhere(o => o == modemAttachedSerialName);

                if (ports.Count == 0)
                {
                    Logger.DebugFormat("Дополнительных портов для модема {0} не обнаружено", Name);
                }
                else
                {
                    Logger.DebugFormat("Дополнительные порты для проверки с модемом {0} - {1}", Name,
                        ports.Aggregate(string.Empty, (current, next) => current + next + ",").Trim(','));
                }

                InitializeSerial(ports);

                if (modemPortData != null)
                {
                    Logger.InfoFormat("Модем {0} подключен на основной порт {1}:{2}", Name, modemPortData.PortName, modemPortData.BaudRate);
                }

                if (interfacePortData != null)
                {
                    Logger.InfoFormat("Подключен {0} интерфейсный порт {1}:{2}", Name, interfacePortData.PortName, interfacePortData.BaudRate);
                }

                if (modemPortData != null)
                {
                    using (SerialPortIO port = WorkingPort)
                    {
                        UpdateDeviceInfo(port.InternalPort);
                        UpdateDeviceStatus(port.InternalPort);
                    }
                }

                int balanceInterval = (int)TimeSpan.FromMinutes(ConnectionManager.NetworkSettings.BalanceCheckInterval).TotalMilliseconds;
                // The first balance check runs 2 minutes after initialization, and then every
                // BalanceCheckInterval minutes. For example, 60 gives a 3,600,000 ms period.
                _timer = new System.Threading.Timer(UpdateBalance, null, (int)TimeSpan.FromMinutes(2).TotalMilliseconds, balanceInterval);
            }
            catch (Exception ex)
            {
                Logger.Error("Ошибка инициализации модема", ex);
                Logger.Debug(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Each read opens a new port that the caller owns and must dispose. The interface port is
        /// preferred over the modem port, and the result is null when neither can be opened.
        /// </summary>
        public SerialPortIO WorkingPort
        {
            get
            {
                lock (portLocker)
                {
                    SerialPortIO port = null;
                    if (interfacePortData != null)
                    {
                        port = GetComPort(interfacePortData);
                    }

                    if (port == null && modemPortData != null)
                    {
                        port = GetComPort(modemPortData);
                    }

                    return port;
                }
            }
        }

        public long CurrentTrafficUsage
        {
            get
            {
                try
                {
                    RasConnection connection = CurrentConnection;
                    if (connection == null)
                    {
                        return savedTrafficUsage;
                    }

                    RasLinkStatistics statistics = connection.GetConnectionStatistics();
                    // Returns the running total of earlier sessions plus the live counters of the
                    // current session. For example, 1,000 saved plus 200 sent and 300 received
                    // gives 1,500.
                    return statistics.BytesTransmitted + statistics.BytesReceived + savedTrafficUsage;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                    return savedTrafficUsage;
                }
            }
        }

        public bool ProvideRealtimeData
        {
            get { return provideRealtimeData; }
            set { provideRealtimeData = value; }
        }

        public bool SendCommand(ATCommandData commandData, out string result)
        {
            try
            {
                using (SerialPortIO port = WorkingPort)
                {
                    if (port?.InternalPort == null)
                    {
                        result = "Не вдалося відкрити порт.";
                        return false;
                    }

                    // A missing timeout defaults to 10 seconds. A USSD code, when present, takes
                    // priority over Command.
                    TimeSpan timeout = TimeSpan.FromSeconds(commandData.Timeout.GetValueOrDefault(10));
                    string command = commandData.Command;

                    if (!string.IsNullOrEmpty(commandData.USSDCode))
                    {
                        return ATCommandSender.SendUSSDCommand(port.InternalPort, commandData.USSDCode, usePduEncoding, out result, timeout);
                    }

                    return ATCommandSender.SendCommand(port.InternalPort, command, out result, timeout);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                result = ex.Message;
            }

            return false;
        }

        /// <summary>
        /// Order matters here. The modem type must be known first because it gates the CPIN, USSD,
        /// balance and phone queries. The IMSI setter fills MCC/MNC before GprsSetting looks up the
        /// operator. The USSD encoding test must run before the balance and phone-number requests
        /// encode their codes.
        /// </summary>
        private void UpdateDeviceInfo(SerialPort port)
        {
            Logger.DebugFormat("Обновляем информацию о модеме {0}", Name);
            if (port == null)
            {
                Logger.ErrorFormat("Не удалось обновить информацию. Порт для модема {0} не найден или занят другим устройством.", Name);
                return;
            }

            DetectModemType(port);

            Manufacturer = GetCommandResponse(port, "AT+GMI", "AT+CGMI");
            Model = GetCommandResponse(port, "AT+GMM", "AT+CGMM");
            Revision = GetCommandResponse(port, "AT+GMR", "AT+CGMR");
            IMEI = GetCommandResponse(port, "AT+GSN", "AT+CGSN");
            IMSI = RawCommandResult(ATCommand.Send(port, "AT+CIMI", false, null, true));
            ICCID = GetCommandResponse(port, "AT^ICCID?", "AT^SCID");

            if (!IsCDMAModem)
            {
                ParseSimStatus(ATCommand.Send(port, "AT+CPIN?", false, null, true));
            }

            LogDiagnosticData(port);

            // SIM slots are detected once per instance. A failed AT+QDSIM=? still marks them
            // detected, because the flag is set after the IsCorrect check.
            if (!simSlotsDetected)
            {
                DetectAvailableSimSlots(port);
                if (IsMultiSim)
                {
                    Logger.Info("Модем с поддержкой нескольких сим-карт");
                }
            }

            PPPSettings.GprsSetting setting = GprsSetting;
            if (setting != null)
            {
                UpdateInitializationString();
                OperatorName = setting.Name;

                string modemInfo = $"Модем: {Name}, Оператор: {OperatorName}, IMEI: {IMEI}, IMSI: {IMSI}";
                if (string.IsNullOrEmpty(ICCID))
                {
                    Logger.Info(modemInfo);
                    Logger.Info("Модем не поддерживает команду на получение ICCID");
                }
                else
                {
                    Logger.InfoFormat("{0}, ICCID: {1}", modemInfo, ICCID);
                }

                // CDMA modems have no IMSI-derived MCC/MNC, so those values are taken from the
                // matched GPRS setting.
                if (IsCDMAModem)
                {
                    MCC = setting.MCC;
                    MNC = setting.MNC;
                }
            }
            else
            {
                Logger.ErrorFormat("Не удалось найти подходящий конфиг для gprs. Модем {0}", Name);
            }

            TestUSSDEncoding(port);
            Balance = GetBalance(port);
            PhoneNumber = GetPhoneNumber(port);
        }

        private void DetectAvailableSimSlots(SerialPort port)
        {
            try
            {
                ATCommand command = ATCommand.Send(port, "AT+QDSIM=?", false, null, true);
                if (command.IsCorrect)
                {
                    Match match = Regex.Match(command.Response, "\\+QDSIM: \\(([\\d,]+)\\)");
                    if (match.Success)
                    {
                        string slots = match.Groups[1].Value;
                        availableSimSlots = slots.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(o => ConverterHelper.ToInt(o))
                            .OrderBy(o => o)
                            .ToArray();
                        Logger.InfoFormat("Доступные сим-карты: {0}", slots);
                    }
                }

                simSlotsDetected = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
            }
        }

        private void LogDiagnosticData(SerialPort port)
        {
            Logger.InfoFormat("CFUN={0}", RawCommandResult(ATCommand.Send(port, "AT+CFUN?", false, null, true)));
            Logger.InfoFormat("IPR={0}", RawCommandResult(ATCommand.Send(port, "AT+IPR?", false, null, true)));
        }

        private void DetectModemType(SerialPort port)
        {
            int attempt = 0;
            ATCommand command = ATCommand.Send(port, "AT+GCAP", false, null, true);
            // The first send is retried up to 3 more times, 1 s apart, so up to 4 attempts are
            // made in total.
            while (attempt < 3 && !command.IsCorrect)
            {
                Thread.Sleep(1000);
                attempt++;
                command = ATCommand.Send(port, "AT+GCAP", false, null, true);
            }

            if (!command.IsCorrect)
            {
                RawCommandResult(command);
            }

            // The modem is treated as CDMA only when GCAP answered and did not list CGSM. If GCAP
            // never answered, it is treated as GSM.
            isCDMA = command.IsCorrect && !command.Response.Contains("CGSM");
            Logger.InfoFormat("Тип модема: {0}", isCDMA ? "CDMA" : "GSM");
        }

        private void TestUSSDEncoding(SerialPort port)
        {
            if (port == null || IsCDMAModem)
            {
                return;
            }

            try
            {
                // A plain-text USSD request is sent first. PDU encoding is tried only when the
                // plain request returned Error or no status, and usePduEncoding stays false if PDU
                // also fails.
                ATCommand plainCommand = ATCommand.Send(port, string.Format("AT+CUSD=1,\"{0}\",15", 1), false, null, true);
                if (plainCommand.Status == ATCommandResult.Error || plainCommand.Status == default(ATCommandResult))
                {
                    ATCommand pduCommand = ATCommand.Send(port, string.Format("AT+CUSD=1,\"{0}\",15", PduConverter.ToPdu("1")), false, null, true);
                    usePduEncoding = pduCommand.IsCorrect;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("Error detecting ussd encoding: " + ex.Message, ex);
            }
            finally
            {
                try
                {
                    // The USSD session is always cancelled, followed by the standard interval, so
                    // later USSD requests do not hit a busy session.
                    ATCommand.Send(port, "AT+CUSD=2", true, null, true);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                }

                Thread.Sleep(UssdInterval);
            }
        }

        private void UpdateDeviceStatus(SerialPort port)
        {
            if (port == null)
            {
                return;
            }

            LocationData = GetCellData(port);
            SignalQuality = GetSignalLevel(port);

            var status = new StringBuilder();
            status.AppendFormat("Уровень сигнала: {0}", SignalQuality);
            Logger.Info(Name + ": " + status);
        }

        private void UpdateBalance(object state)
        {
            try
            {
                using (SerialPortIO port = WorkingPort)
                {
                    if (port == null)
                    {
                        return;
                    }

                    Balance = GetBalance(port.InternalPort);
                    if (!string.IsNullOrEmpty(Balance))
                    {
                        Logger.InfoFormat("Баланс:{0}", Balance);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Warn(ex.Message, ex);
            }
        }

        private string GetCellData(SerialPort port)
        {
            // AT^SMONC is tried first, and its raw reply is returned as the cell data when the
            // modem supports it.
            ATCommand monitorCommand = ATCommand.Send(port, "AT^SMONC", true, TimeSpan.FromSeconds(10), true);
            if (monitorCommand.IsCorrect)
            {
                return monitorCommand.Response;
            }

            // This switches CREG to report LAC/CellId and COPS to numeric format, so the replies
            // parsed below contain the codes.
            ATCommand.Send(port, "AT+CREG=2", true, TimeSpan.FromSeconds(2), true);
            ATCommand.Send(port, "AT^CURC=0", true, TimeSpan.FromSeconds(2), true);
            ATCommand.Send(port, "AT+COPS=3,2", true, TimeSpan.FromSeconds(2), true);

            ATCommand operatorCommand = ATCommand.Send(port, "AT+COPS?", true, TimeSpan.FromSeconds(2), true);
            if (!operatorCommand.IsCorrect)
            {
                return string.Empty;
            }

            // The +CREG response is normally ignored as unsolicited. It is allowed just for this
            // query and then ignored again.
            ATCommand.DeleteCommandFromIgnoreList("+CREG");
            ATCommand registrationCommand = ATCommand.Send(port, "AT+CREG?", true, TimeSpan.FromSeconds(2), true);
            ATCommand.AddCommandToIgnoreList("+CREG");

            // The text between the first pair of quotes in the COPS reply is kept, for example
            // +COPS: 0,2,"25501" becomes 25501.
            string operatorCode = StringHelper.RemoveAtPattern(StringHelper.RemoveAtPattern(operatorCommand.Response, "^\\+.*?\\\"", string.Empty), "\\\".*$", string.Empty);
            string cellInfo = StringHelper.RemoveAtPattern(registrationCommand.Response, "^.*?\\,.*?\\,", string.Empty);

            // The first 3 digits are the MCC and the rest is the MNC, for example 25501 becomes
            // 255,01. A numeric code shorter than 3 characters would make Substring throw.
            string cellData = operatorCode.Substring(0, 3) + "," + operatorCode.Substring(3) + "," + cellInfo;
            Logger.Info("MCC,MNC,LAC,CellId - " + cellData);
            return cellData;
        }

        private string GetBalance(SerialPort port)
        {
            if (IsCDMAModem)
            {
                return string.Empty;
            }

            var result = new StringBuilder();
            if (GprsSetting != null)
            {
                // Each configured balance code is queried in turn, one result per line, and the
                // combined text is trimmed.
                string[] commands = GprsSetting.BalanceCommandsArray;
                if (commands != null)
                {
                    foreach (string command in commands)
                    {
                        result.AppendLine(GetBalanceForNumber(port, command));
                    }
                }
            }

            return result.ToString().Trim();
        }

        private string GetBalanceForNumber(SerialPort port, string number)
        {
            try
            {
                // The USSD code is PDU-encoded when the encoding test chose PDU. The DCS is always
                // 15.
                string request = string.Format("AT+CUSD=1,\"{0}\",15", Encode(number));
                ATCommand command = ATCommand.Send(port, request, true, TimeSpan.FromSeconds(12), true);
                ATCommand.Send(port, "AT+CUSD=2", true, null, true);

                if (command.IsCorrect && !string.IsNullOrEmpty(command.Response))
                {
                    if (!string.IsNullOrEmpty(command.ResponseClearText))
                    {
                        return PduConverter.DetectEncodingAndDecode(
                            Decode(command.ResponseClearText.Trim('"').TrimEnd(Environment.NewLine.ToCharArray()), command.ResponseEncoding));
                    }

                    if (command.Response == "+CUSD: 2")
                    {
                        return "Не можливо виконати запит спробуйте пізнаше.";
                    }

                    return command.Response;
                }

                return string.Empty;
            }
            finally
            {
                // The interval is applied even when the request throws, so consecutive USSD calls
                // stay spaced out.
                Thread.Sleep(UssdInterval);
            }
        }

        private string GetPhoneNumber(SerialPort port)
        {
            if (IsCDMAModem)
            {
                return string.Empty;
            }

            if (!ConnectionManager.NetworkSettings.NeedGetPhoneNumberFromOperator)
            {
                return _phoneNumberRetrievalIsDisabledMessage;
            }

            var result = new StringBuilder();
            if (GprsSetting != null)
            {
                string[] commands = GprsSetting.PhoneNumberCommandsArray;
                if (commands != null && commands.Count() > 0)
                {
                    foreach (string command in commands)
                    {
                        result.AppendLine(GetPhoneNumber(port, command));
                    }
                }
            }

            return result.ToString().Trim();
        }

        private string GetPhoneNumber(SerialPort port, string number = "*161#")
        {
            try
            {
                string request = string.Format("AT+CUSD=1,\"{0}\",15", Encode(number));
                ATCommand command = ATCommand.Send(port, request, true, TimeSpan.FromSeconds(20), true);
                ATCommand.Send(port, "AT+CUSD=2", true, null, true);

                if (command.IsCorrect && !string.IsNullOrEmpty(command.Response))
                {
                    string decoded = PduConverter.DetectEncodingAndDecode(Decode(command.ResponseClearText, command.ResponseEncoding));
                    // The first phone-like digit group in the decoded reply is taken, for example
                    // "+380 501 23456". The result is empty if nothing matches.
                    return Regex.Match(decoded, "\\s*\\+?\\s*\\d{1,3}[-.\\s]?\\d{3,4}[-.\\s]?\\d{4,5}\\s*", RegexOptions.Multiline)
                        .Value?.Trim('\n', '"');
                }

                return string.Empty;
            }
            finally
            {
                Thread.Sleep(UssdInterval);
            }
        }

        private int GetSignalLevel(SerialPort port)
        {
            ATCommand command = ATCommand.Send(port, "AT+CSQ", false, null, true);
            if (command.Status == ATCommandResult.Ok)
            {
                string response = command.Response;
                if (Regex.IsMatch(response, "(\\d{1,2}),\\s{0,}(\\d{1,2})"))
                {
                    // The RSSI from +CSQ: rssi,ber is scaled linearly from 0..31 to 0..100%, for
                    // example 15 becomes 48. Values above 31, including 99 for unknown, map to
                    // 100.
                    int level = Convert.ToInt32(Regex.Match(response, "(\\d{1,2}),\\s{0,}(\\d{1,2})").Groups[1].ToString());
                    if (level > 31)
                    {
                        return 100;
                    }

                    return level * 100 / 31;
                }
            }

            return 0;
        }

        private bool IsAlive(SerialPortIO port)
        {
            if (!IsPortOpen(port))
            {
                return false;
            }

            return ATCommand.Send(port.InternalPort, "AT", false, null, true).Status == ATCommandResult.Ok;
        }

        private string RawCommandResult(ATCommand command)
        {
            if (command.Status == ATCommandResult.Ok)
            {
                return command.Response;
            }

            Logger.WarnFormat("{0}: Некорректный результат команды {1}", Name, command);
            command.PrintDebugInfo();
            return string.Empty;
        }

        private string GetCommandResponse(SerialPort port, string firstCommand, string secondCommand)
        {
            try
            {
                ATCommand first = ATCommand.Send(port, firstCommand, false, null, true);
                if (first.IsCorrect)
                {
                    return first.Response;
                }

                ATCommand second = ATCommand.Send(port, secondCommand, false, null, true);
                if (second.IsCorrect)
                {
                    return second.Response;
                }

                Logger.WarnFormat("Некорректный результат команды {0}", firstCommand);
                first.PrintDebugInfo();
                Logger.WarnFormat("Некорректный результат команды {0}", secondCommand);
                second.PrintDebugInfo();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }

            return null;
        }

        /// <summary>
        /// Any correct reply means Ready. A null response means Missing. PIN2 and PUK2 are checked
        /// before PIN and PUK because "SIM PIN" is a substring of "SIM PIN2". An unrecognized reply
        /// leaves SimStatus unchanged.
        /// </summary>
        private void ParseSimStatus(ATCommand command)
        {
            string response = command.Response;
            Logger.DebugFormat("Sim response: {0}, {1}", command.Response, command.IsCorrect);

            if (command.IsCorrect)
            {
                SimStatus = Data.SimStatus.Ready;
                return;
            }

            if (response == null)
            {
                SimStatus = Data.SimStatus.Missing;
                return;
            }

            if (response.Contains("READY"))
            {
                SimStatus = Data.SimStatus.Ready;
                return;
            }

            if (response.Contains("SIM PIN2"))
            {
                SimStatus = Data.SimStatus.Pin2Needed;
                return;
            }

            if (response.Contains("SIM PUK2"))
            {
                SimStatus = Data.SimStatus.Puk2Needed;
                return;
            }

            if (response.Contains("SIM PIN"))
            {
                SimStatus = Data.SimStatus.PinNeeded;
                return;
            }

            if (response.Contains("SIM PUK"))
            {
                SimStatus = Data.SimStatus.PukNeeded;
            }
        }

        private bool IsPortOpen(SerialPortIO port)
        {
            return port != null && port.IsOpen;
        }

        /// <summary>
        /// Finds or creates this device's phonebook entry and brings its options in line with the
        /// settings. Only when something changed does it call entry.Update(). Any exception yields
        /// null.
        /// </summary>
        private RasEntry CurrentRasEntry
        {
            get
            {
                try
                {
                    bool updated = false;
                    RasPhoneBook phoneBook = dataProvider?.PhoneBook;
                    RasEntry entry = phoneBook?.Entries?.FirstOrDefault(o => IsDeviceEqual(o?.Device, Device) && o?.Name == Name);

                    if (entry == null)
                    {
                        // When this device is gone but other modems exist, null is returned so
                        // that no entry is created for an absent device.
                        if (!DeviceIsPresent)
                        {
                            var devices = RasDevice.GetDevices();
                            if (devices != null && devices.Any(o => o != null && o.DeviceType == RasDeviceType.Modem))
                            {
                                return null;
                            }
                        }

                        if (GprsSetting == null)
                        {
                            return null;
                        }

                        // Any entry with this name is removed before adding, so the phonebook
                        // never holds two entries with the same name.
                        phoneBook.Entries.RemoveWhere(o => o?.Name == Name);
                        RasEntry newEntry = RasEntry.CreateDialUpEntry(Name, GprsSetting.Number, device);
                        ConfigureRasConnection(newEntry);
                        phoneBook.Entries.Add(newEntry);
                        newEntry.UpdateCredentials(new NetworkCredential(GprsSetting.Login, GprsSetting.Password));
                        entry = newEntry;
                        updated = true;
                    }

                    RasEntryOptions options = entry.Options;
                    if (!dataProvider.IsConfiguredManually)
                    {
                        // Unless configured manually, the entry is reset when any authentication
                        // option differs from the PAP-only profile set by ConfigureRasConnection.
                        if (options.RequireEncryptedPassword || options.PreviewDomain || !options.RequirePap || options.RequireSpap ||
                            options.RequireChap || options.RequireMSChap || options.RequireMSChap2)
                        {
                            ConfigureRasConnection(entry);
                            updated = true;
                        }
                    }

                    // The remote default gateway is on when UAC is enabled or route updating is
                    // disabled, and off otherwise.
                    if (dataProvider.IsUACEnabled || !ConnectionManager.NetworkSettings.EnableRouteUpdating)
                    {
                        if (!entry.Options.RemoteDefaultGateway)
                        {
                            entry.Options.RemoteDefaultGateway = true;
                            updated = true;
                        }
                    }
                    else if (entry.Options.RemoteDefaultGateway)
                    {
                        entry.Options.RemoteDefaultGateway = false;
                        updated = true;
                    }

                    if (!IsDeviceEqual(entry.Device, device))
                    {
                        entry.Device = device;
                        updated = true;
                    }

                    if (updated)
                    {
                        entry.Update();
                        Logger.InfoFormat("Соединение {0} было обновлено", entry.Name);
                    }

                    return entry;
                }
                catch
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Applies a PAP-only, no-redial, no-idle-disconnect profile. It does not save the entry,
        /// so the caller must call Update or add the entry to a phonebook.
        /// </summary>
        private void ConfigureRasConnection(RasEntry entry)
        {
            Logger.DebugFormat("Обновление RAS соедения {0}", entry.Name);
            entry.EncryptionType = RasEncryptionType.Optional;
            entry.IdleDisconnectSeconds = 0;
            entry.RedialPause = 0;
            entry.RedialCount = 0;
            entry.Options.CustomScript = false;
            entry.Options.DisableLcpExtensions = false;
            entry.Options.DoNotNegotiateMultilink = true;
            entry.Options.ModemLights = true;
            entry.Options.PreviewPhoneNumber = false;
            entry.Options.RemoteDefaultGateway = false;
            entry.Options.RequireEncryptedPassword = false;
            entry.Options.RequireDataEncryption = false;
            entry.Options.RequireMSEncryptedPassword = false;
            entry.Options.PreviewDomain = false;
            entry.Options.RequirePap = true;
            entry.Options.RequireChap = false;
            entry.Options.RequireSpap = false;
            entry.Options.RequireMSChap = false;
            entry.Options.RequireMSChap2 = false;
            entry.Options.ShowDialingProgress = false;
            entry.Options.SharePhoneNumbers = false;
            entry.Options.SharedPhoneNumbers = false;
            Logger.DebugFormat("Обновление RAS соедения {0} завершено", entry.Name);
        }

        private void Dial(RasEntry entry)
        {
            if (entry == null)
            {
                throw new ArgumentNullException(nameof(entry));
            }

            if (currentRasHandle != null)
            {
                CloseCurrentHandle();
            }

            string phoneNumber = entry.PhoneNumber;
            NetworkCredential credentials = entry.GetCredentials();

            // The current GPRS setting overrides the number and credentials stored in the entry,
            // so a SIM or operator change takes effect without rewriting the entry.
            PPPSettings.GprsSetting setting = GprsSetting;
            if (setting != null)
            {
                phoneNumber = setting.Number;
                credentials = new NetworkCredential(setting.Login, setting.Password);
            }

            var dialer = new RasDialer
            {
                EntryName = entry.Name,
                PhoneNumber = phoneNumber,
                Credentials = credentials
            };
            // The handle is kept so CurrentConnection can find this connection even when the
            // device name does not match.
            currentRasHandle = dialer.Dial();
        }

        private void ClosePort(SerialPortIO port)
        {
            if (port == null)
            {
                return;
            }

            try
            {
                port.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        private void CloseCurrentHandle()
        {
            try
            {
                if (currentRasHandle != null)
                {
                    currentRasHandle.Close();
                    currentRasHandle.Dispose();
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, ex);
            }
        }

        private void CloseCurrentConnection()
        {
            try
            {
                RasConnection connection = CurrentConnection;
                // Hang-up waits up to 15 s.
                connection?.HangUp(15000, true);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, ex);
            }
        }

        /// <summary>
        /// Runs every second while connected and remembers the session's bytes. OnDisconnected can
        /// then add them after the connection is gone, when the statistics are no longer readable.
        /// </summary>
        private void SaveCurrentSeanceTrafficUsage()
        {
            try
            {
                RasConnection connection = CurrentConnection;
                if (connection != null)
                {
                    RasLinkStatistics statistics = connection.GetConnectionStatistics();
                    lastSeanceTrafficUsage = statistics.BytesReceived + statistics.BytesTransmitted;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, ex);
            }
        }

        private void SaveCurrentTrafficStatistic()
        {
            try
            {
                RasConnection connection = CurrentConnection;
                if (connection != null)
                {
                    RasLinkStatistics statistics = connection.GetConnectionStatistics();
                    // The session is counted here and lastSeanceTrafficUsage is reset. This keeps
                    // OnDisconnected from adding the same bytes a second time.
                    savedTrafficUsage += statistics.BytesReceived + statistics.BytesTransmitted;
                    Logger.Debug("Clear seance traffic");
                    lastSeanceTrafficUsage = 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, ex);
            }
        }

        private string Encode(string data)
        {
            if (usePduEncoding)
            {
                return PduConverter.ToPdu(data);
            }

            return data;
        }

        /// <summary>
        /// Encoding 72 means the reply is already plain text and is never PDU-decoded.
        /// </summary>
        private string Decode(string data, string encoding = null)
        {
            if (encoding == "72" || !usePduEncoding)
            {
                return data;
            }

            return PduConverter.FromPdu(data);
        }

        private SerialPortIO GetComPort(SerialPortData data)
        {
            if (data == null)
            {
                return null;
            }

            return GetPortInternal(data.PortName, data.BaudRate);
        }

        /// <summary>
        /// Reserves the port name and then tries the last known working baud rate before scanning
        /// the fixed list from fastest to slowest. The first rate that answers AT is cached. The
        /// reservation is released only when nothing answers.
        /// </summary>
        private SerialPortIO GetComPort(string name)
        {
            SerialPortManager.ReservePort(name);

            if (workingPortSpeeds.ContainsKey(name))
            {
                SerialPortIO port = GetPortInternal(name, workingPortSpeeds[name]);
                // CheckPort disposes a port that fails, so only live ports leave this method.
                if (CheckPort(port))
                {
                    return port;
                }
            }

            foreach (int baudRate in PredefinedBaudRates)
            {
                SerialPortIO port = GetPortInternal(name, baudRate);
                if (CheckPort(port))
                {
                    workingPortSpeeds[name] = baudRate;
                    return port;
                }
            }

            SerialPortManager.ReleasePort(name);
            return null;
        }

        private SerialPortIO GetPortInternal(string name, int baudRate)
        {
            try
            {
                return new SerialPortIO(new SerialPortConfig(name, baudRate, 8, StopBits.One, Parity.None, true, true));
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }

            return null;
        }

        private string DetectDeviceParameters()
        {
            RegistryKey modemKey = FindModemRegistryKey(Name);
            // Throws if no modem key has this friendly name or AttachedTo is missing. DetectPorts
            // catches that and returns null.
            modemAttachedSerialName = modemKey.GetValue("AttachedTo").ToString();
            Logger.DebugFormat("Найден модем {0} на порту {1}", Name, modemAttachedSerialName);
            SerialPortManager.ReservePort(modemAttachedSerialName);

            object deviceId = modemKey.GetValue("MatchingDeviceId");
            string result = null;
            if (deviceId != null)
            {
                result = deviceId.ToString();
            }

            modemKey.Close();
            return result;
        }

        private void UpdateInitializationString()
        {
            try
            {
                string initializeCommand = GprsSetting.InitializeCommand;
                RegistryKey modemKey = FindModemRegistryKey(Name, true);
                if (!Equals(modemKey.GetValue("UserInit"), initializeCommand))
                {
                    modemKey.SetValue("UserInit", GprsSetting.InitializeCommand);
                }

                Logger.InfoFormat("InitializeCommand:{0}", initializeCommand);
            }
            catch (Exception ex)
            {
                Logger.Error("Не удалось обновить строку инициализации", ex);
            }
        }

        private IEnumerable<string> FindCompositeSerialPorts(string deviceID)
        {
            if (string.IsNullOrEmpty(deviceID))
            {
                return null;
            }

            // The composite device's instance is matched by FriendlyName equal to the modem name.
            // A subkey without FriendlyName would throw here.
            RegistryKey deviceKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\" + deviceID.ToUpper(), false);
            string instanceName = string.Empty;

            if (deviceKey != null)
            {
                foreach (string subKeyName in deviceKey.GetSubKeyNames())
                {
                    RegistryKey subKey = deviceKey.OpenSubKey(subKeyName, false);
                    if (subKey != null && subKey.GetValue("FriendlyName").ToString() == Name)
                    {
                        instanceName = subKeyName;
                        break;
                    }
                }
            }

            if (string.IsNullOrEmpty(instanceName))
            {
                Logger.InfoFormat("Не удалось найти составное устройство {0}", Name);
                return null;
            }

            USBDeviceInfo usbDeviceInfo = USBDeviceInfo.Parse(string.Format("{0}\\{1}", deviceID, instanceName));
            RegistryKey usbKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB", false);

            if (usbKey == null || usbDeviceInfo == null)
            {
                return null;
            }

            var ports = new List<string>();
            // All USB interfaces sharing the VID/PID whose instance key starts with the parent's
            // IdentityID are collected. Only their PortName values beginning with com are
            // returned.
            string[] interfaceKeyNames = usbKey.GetSubKeyNames()
                .Where(o => o.StartsWith(string.Format("vid_{0}&pid_{1}", usbDeviceInfo.VID, usbDeviceInfo.PID), StringComparison.InvariantCultureIgnoreCase))
                .ToArray();

            foreach (string interfaceKeyName in interfaceKeyNames)
            {
                RegistryKey interfaceKey = usbKey.OpenSubKey(interfaceKeyName, false);
                if (interfaceKey == null)
                {
                    continue;
                }

                string instanceKeyName = interfaceKey.GetSubKeyNames()
                    .FirstOrDefault(o => o.StartsWith(usbDeviceInfo.IdentityID, StringComparison.InvariantCultureIgnoreCase));
                if (instanceKeyName == null)
                {
                    continue;
                }

                RegistryKey instanceKey = interfaceKey.OpenSubKey(instanceKeyName, false);
                if (instanceKey == null)
                {
                    continue;
                }

                RegistryKey parametersKey = instanceKey.OpenSubKey("Device Parameters");
                if (parametersKey == null)
                {
                    continue;
                }

                object portName = parametersKey.GetValue("PortName");
                if (portName != null && portName.ToString().StartsWith("com", StringComparison.InvariantCultureIgnoreCase))
                {
                    ports.Add(portName.ToString());
                }
            }

            return ports;
        }

        private RegistryKey FindModemRegistryKey(string name, bool writable = false)
        {
            // This is the Windows Modem device class key. Only the numeric subkeys are modem
            // instances.
            RegistryKey modemsKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\Class\\{4d36e96d-e325-11ce-bfc1-08002be10318}");
            if (modemsKey != null)
            {
                foreach (string subKeyName in modemsKey.GetSubKeyNames())
                {
                    int index;
                    if (int.TryParse(subKeyName, out index))
                    {
                        RegistryKey modemKey = modemsKey.OpenSubKey(subKeyName, writable);
                        if (modemKey != null && modemKey.GetValue("FriendlyName").ToString() == name)
                        {
                            return modemKey;
                        }
                    }
                }
            }

            return null;
        }

        public string OperatorName { get; private set; }

        public string IMEI { get; private set; }
        public string ICCID { get; private set; }
        public string IMSI
        {
            get { return imsi; }
            private set
            {
                imsi = value;

                // Only a 15-digit IMSI is split, as 3-digit MCC, 2-digit MNC and the remaining
                // MSIN. For example 255011234567890 gives 255, 01 and 1234567890. Any other length
                // leaves the previous MCC and MNC in place.
                if (!string.IsNullOrEmpty(imsi) && imsi.Length == 15)
                {
                    MCC = imsi.Substring(0, 3);
                    MNC = imsi.Substring(3, 2);
                    Msin = imsi.Substring(5);
                }
            }
        }
        public string Manufacturer { get; private set; }
        public string Model { get; private set; }
        public string Revision { get; private set; }

        public string MCC { get; private set; }
        public string MNC { get; private set; }
        public string Msin { get; private set; }
        public string LocationData
        {
            get
            {
                // In realtime mode each read queries the modem over a newly opened port. Otherwise
                // the value cached at initialization or connect is returned.
                if (ProvideRealtimeData)
                {
                    using (SerialPortIO port = WorkingPort)
                    {
                        if (port == null)
                            return locationData;

                        return GetCellData(port.InternalPort);
                    }
                }
                else
                {
                    return locationData;
                }
            }
            private set { locationData = value; }
        }
        public int SignalQuality
        {
            get
            {
                if (ProvideRealtimeData)
                {
                    using (SerialPortIO port = WorkingPort)
                    {
                        if (port == null)
                            return signalQuality;

                        return GetSignalLevel(port.InternalPort);
                    }
                }
                else
                {
                    return signalQuality;
                }
            }
            private set { signalQuality = value; }
        }
        public string Balance
        {
            get
            {
                if (ProvideRealtimeData)
                {
                    using (SerialPortIO port = WorkingPort)
                    {
                        if (port == null)
                            return balance;

                        return GetBalance(port.InternalPort);
                    }
                }
                else
                {
                    return balance;
                }
            }
            private set
            {
                balance = value;
            }
        }
        public string PhoneNumber
        {
            get
            {
                if (!ConnectionManager.NetworkSettings.NeedGetPhoneNumberFromOperator)
                {
                    return _phoneNumberRetrievalIsDisabledMessage;
                }

                if (ProvideRealtimeData)
                {
                    using (SerialPortIO port = WorkingPort)
                    {
                        if (port == null)
                            return _phoneNumber;

                        string phoneNumber = GetPhoneNumber(port.InternalPort);

                        //set to private property if we get phone number
                        if (!string.IsNullOrEmpty(phoneNumber))
                        {
                            _phoneNumber = phoneNumber;
                        }

                        return phoneNumber;
                    }
                }
                else
                {
                    // In cached mode the modem is asked only while no number is stored. An empty
                    // result will be asked for again on the next read.
                    if (string.IsNullOrEmpty(_phoneNumber))
                    {
                        using (SerialPortIO port = WorkingPort)
                        {
                            if (port == null)
                                return _phoneNumber;

                            _phoneNumber = GetPhoneNumber(port.InternalPort);
                        }
                    }
                    return _phoneNumber;
                }
            }
            private set { _phoneNumber = value; }
        }
        public RasDevice Device
        {
            get { return device; }
        }

        //just to be consistent with other interface types
        public NetworkInterfaceType NetworkInterfaceType
        {
            get { return NetworkInterfaceType.GenericModem; }
        }


        /// <summary>
        /// The last per-second session snapshot is added to the total. Disconnect already saved and
        /// zeroed the session, so this adds nothing in that case.
        /// </summary>
        public void OnDisconnected()
        {
            trafficSaveTimer.Stop();
            Logger.DebugFormat("{0} Сохранение трафика по сеансу: текущий {1}, добавлено: {2}", Name, savedTrafficUsage, lastSeanceTrafficUsage);
            savedTrafficUsage += lastSeanceTrafficUsage;
        }

        public override string ToString()
        {
            return $"Name: {Name}, Status:{Status}";
        }


        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return obj is ModemInterface && Equals((ModemInterface)obj);
        }

        public override int GetHashCode()
        {
            if (device == null)
            {
                return 0;
            }

            return device.GetHashCode();
        }

        public static bool operator ==(ModemInterface left, ModemInterface right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ModemInterface left, ModemInterface right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Devices are compared by name and type, not by reference. A null device is never equal to
        /// anything.
        /// </summary>
        public static bool IsDeviceEqual(RasDevice device1, RasDevice device2)
        {
            if (device1 == null || device2 == null)
            {
                return false;
            }
            return device1.Name == device2.Name && device1.DeviceType == device2.DeviceType;
        }

        public void DoNotCloseConnection()
        {
            _doNotCloseConnection = true;
        }

        public void SafeRunCommand(Action<IModemInterface> action)
        {
            // The lock is shared by every modem instance because it is static. If it is not taken
            // within 5 s, the action still runs without the lock, and Exit is only called when the
            // lock was actually taken.
            bool lockTaken = Monitor.TryEnter(_safeCommandLock, SafeCommandLockTimeoutMs);
            if (!lockTaken)
            {
                Logger.Info("Не вдалося отримати блокування.");
            }
            bool reconnect = false;

            try
            {
                // A connected modem is disconnected first so the action can use the serial port.
                // Whenever that happens, the finally block redials, even if the action throws.
                if (Status == NetworkStatus.Connected)
                {
                    Disconnect();
                    reconnect = true;
                }

                action?.Invoke(this);
            }
            finally
            {
                if (reconnect)
                {
                    Logger.Info("Підключення...");
                    Connect();
                }
                if (lockTaken)
                {
                    Monitor.Exit(_safeCommandLock);
                }
            }
        }
    }
}
