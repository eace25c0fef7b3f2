using System;
using System.Collections.Generic;
using System.Threading;
using Interfaces.MyBnk;
using Interfaces.Network;
using Interfaces.Network.Clients;
using Interfaces.Network.Event;
using Garvifen.BusinessObjects;
using Garvifen.TerminalServer.EventsService;
using Garvifen.TerminalServer.PaymentsService;
using Garvifen.TerminalServer.TerminalService;
using Garvifen.TerminalServer.UpdatesService;

namespace Interfaces.Modules {
    /// <summary>
    /// Owns the network interfaces and the server clients built on the active one.
    /// </summary>
    public interface IConnectionManager :IInitializable {
        /// <summary>
        /// Has a setter, so other code can mark the link as up or down.
        /// </summary>
        bool IsConnected { get; set; }

        int AddressCount { get; }

        /// <summary>
        /// время потери соединения
        /// </summary>
        DateTime? ConnectionLostTime { get; }
        
        /// <summary>
        /// Сервис обновления
        /// </summary>
        IUpdatesService UpdatesService { get; }

        IEventsService EventsService { get; }
        
        IEnumerable<INetworkInterfaceWrapper> Interfaces { get; }
        event EventHandler ConnectionEstablished;

        event EventHandler ConnectionBroken;
        
        /// <summary>
        /// DisableReceivePayments, EnableReceivePayments and ReceivePaymentsEnabled control whether
        /// the kiosk accepts money.
        /// </summary>
        event EventHandler DisableReceivePayments;
        
        event EventHandler EnableReceivePayments;

        bool ReceivePaymentsEnabled { get; }

        event EventHandler<NetworkInterfaceEventArgs> ActiveInterfaceChanged;

        long CurrentInterfaceTrafficUsage { get; }

        INetworkInterface CurrentInterface { get; }

        /// <summary>
        /// Set once initialization completes; wait on it before using the services.
        /// </summary>
        WaitHandle InitializationHandle { get; }

        NetworkInterfaceSetting[] CurrentSettings { get; }

        IPersonalAreaService PersonalAreaService { get; }

        IPaymentsService PaymentsService { get; }
        IBNCController BncController { get; }
        IMessagePollerService MessagePollerService { get; }
        IPollerServices PollerServices { get; }
        IPhoneNumberVerificationService PhoneNumberVerificationService { get; }
        ITerminalService TerminalService { get; }
        IToDoService ToDoService { get; }
        IDownloadImageService ImageService { get; }

        IEnumerable<IModemInterface> Modems { get; }
        IRefundPaymentService RefundPaymentService { get; }

        /// <summary>
        /// Start the manager only after it has been initialized.
        /// </summary>
        void Start();

        /// <summary>
        /// Переупорядоцивает список интерфесов согласно заданных приоритетов
        /// </summary>
        void Reorder();
        
        /// <summary>
        /// Проверить наличие соединения с выбором активного интерфейса при отсутствии текущего соединения
        /// </summary>
        /// <param name="setActiveInterface">Указывает, выбирать ли другое активное соединение при отсутствии текущего соединения</param>
        /// <returns></returns>
        bool CheckConnectionExists(bool setActiveInterface = false);
        
        /// <summary>
        /// Builds a terminal service with the given credentials; terminalId is optional.
        /// </summary>
        ITerminalService GetTerminalService(string name, string password, int? terminalId = null);
        
        void UpdateDbConnectionSettings();

        /// <summary>
        /// Keeps the current connection open rather than letting it close.
        /// </summary>
        void DoNotCloseConnection();
    }

}
