using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Enums;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Card;
using Garvifen.BusinessObjects.KioskApi.Data.Receipt;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.PR;
using Interfaces.CashValidator;
using Interfaces.CashValidator.Enums;
using Interfaces.CashValidator.Events;
using Interfaces.ClientService;
using Interfaces.DB;
using Interfaces.Device;
using Interfaces.Device.Dispenser;
using Interfaces.Device.Readers.ETicket;
using Interfaces.Event;
using Interfaces.PaymentReceiver;
using Interfaces.PaymentReceiver.Event;
using Interfaces.Printers;
using Interfaces.Printers.Enum;
using log4net;
using SettingsConfig;
using Utilities;

namespace Kiosk.Payments
{
    /// <summary>
    /// The cash side of a payment: finds the bill validator among the program's validators (the one
    /// ValidatorSettings.SelectedValidator names, any when it names none), routes its notes to the
    /// payout as the bill settings say, keeps the note shown to the customer and what the payout
    /// holds, and moves the payout's notes to the cashbox on demand. Members no part calls throw
    /// NotSupportedException.
    /// </summary>
    internal class PaymentsReceiver : IPaymentsReceiver
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PaymentsReceiver));

        private readonly object _sync = new object();
        private ICashValidator _validator;
        private bool _receivePaused;
        private PrState _stateAfterMove = PrState.Idle;
        private decimal? _currentDenomination;

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler StateError;
        public event EventHandler StateIdle;
        public event EventHandler PaymentAllowed;
        public event EventHandler PaymentProhibited;
        public event EventHandler<PaymentEventArgs> BillAccepted;
        public event EventHandler PaymentOkClosed;
        public event EventHandler PaymentCancelClosed;
        public event EventHandler ValidatorIdle;
        public event EventHandler ValidatorBusy;
        public event EventHandler<NominalEventArgs> FirstBillIncorrect;
        public event EventHandler<NominalEventArgs> BillIncorrect;
        public event EventHandler<MessageEventArgs> MessageShow;
        public event EventHandler<AmountEventArgs> PaymentAmountExceeded;
        public event EventHandler<AmountEventArgs> AllPaymentAmountMoreAllMaxPay;
        public event EventHandler Initialized;
        public event EventHandler NeedAdditionalService;
        public event EventHandler<CommandResult<CardData>> CardInserted;
        public event EventHandler CardRemoved;
        public event EventHandler OnNeedFinalizePayments;
        public event EventHandler<NominalEventArgs> NoteHeldInBezel;
        public event EventHandler<PayoutAmountEventArgs> BillDispensed;
        public event EventHandler<PayoutAmountEventArgs> BillDispensing;
        public event EventHandler NoteStored;
        public event EventHandler<ErrorPayoutEventArgs> ErrorDuringPayout;

        #endregion

        private static SettingsConfig.Settings Settings => DependencyManager.Resolve<SettingsManager>().Settings;

        private static IDBEventManager EventManager => DependencyManager.Resolve<IDBEventManager>();

        #region IInitializable

        public InitializePriority InitPriority => InitializePriority.High;

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Finds and opens the validator. Without one the receiver still starts (false unless the
        /// settings allow working without a validator); InitializeValidator looks for it again.
        /// </summary>
        public bool Initialize()
        {
            InitializeValidator();
            IsInitialized = true;
            return Validator != null || Settings.ValidatorSettings.AllowWorkWithOutValidator;
        }

        public void Uninitialize()
        {
            lock (_sync)
                Release();
            IsInitialized = false;
        }

        #endregion

        #region Validator

        public ICashValidator Validator
        {
            get { lock (_sync) return _validator; }
        }

        /// <summary>
        /// Looks for the validator the settings name (SelectedValidator, a Validators value; Auto
        /// when empty).
        /// </summary>
        public void InitializeValidator(int? nextAttemptToFindValidator = null)
        {
            Validators selected;
            if (!Enum.TryParse(Settings.ValidatorSettings.SelectedValidator, true, out selected))
                selected = Validators.Auto;
            InitializeValidator(selected, null, nextAttemptToFindValidator);
        }

        /// <summary>
        /// Opens the first of the program's validators that identifies itself as one of the given
        /// types (on the given port, when one is given), in place of the one held before. No
        /// further attempt is planned: nextAttemptToFindValidator is not used.
        /// </summary>
        public void InitializeValidator(Validators device, string port, int? nextAttemptToFindValidator = null)
        {
            lock (_sync)
            {
                Release();
                foreach (var candidate in DependencyManager.DependenciesOfType<ICashValidator>())
                {
                    try
                    {
                        if (port != null)
                            candidate.PortName = port;
                        if (!candidate.Identify() || (candidate.ValidatorType & device) == 0)
                            continue;
                        candidate.Open();
                    }
                    catch (Exception ex)
                    {
                        Logger.Error($"Купюроприймач {candidate.GetType().Name} не відкрито", ex);
                        continue;
                    }
                    candidate.EscrowBill += OnEscrowBill;
                    candidate.SmartEmptied += OnSmartEmptied;
                    _validator = candidate;
                    CanPayout = candidate.IsPayout;
                    Logger.InfoFormat("Купюроприймач {0} ({1}), серійний номер {2}, диспенсер: {3}", candidate.ValidatorType, candidate.PartNumber, candidate.SerialNumber, candidate.IsPayout);
                    break;
                }
            }
            if (Validator == null)
            {
                Logger.Warn("Купюроприймач не знайдено");
                return;
            }
            SetBillsRouting();
            UpdatePayoutAvailableBills();
            SetState(PrState.Idle);
        }

        private void Release()
        {
            if (_validator == null)
                return;
            _validator.EscrowBill -= OnEscrowBill;
            _validator.SmartEmptied -= OnSmartEmptied;
            try
            {
                _validator.Close();
            }
            catch (Exception ex)
            {
                Logger.Error("Купюроприймач не закрито", ex);
            }
            _validator = null;
            CanPayout = false;
        }

        /// <summary>
        /// The note waiting in the escrow becomes the one shown to the customer, unless receiving is
        /// paused.
        /// </summary>
        private void OnEscrowBill(object sender, EscrowBillEventArgs e)
        {
            if (_receivePaused)
            {
                Logger.InfoFormat("Прийом призупинено, купюру {0} не оброблено", e.Denomination / 100m);
                return;
            }
            CurrentDenomination = e.Denomination / 100m;
        }

        /// <summary>
        /// The payout's notes are in the cashbox: each is written to the event log, and the receiver
        /// goes to the state MoveAllBillsFromPayoutToStacker was given.
        /// </summary>
        private void OnSmartEmptied(object sender, DispensingBillEventArgs e)
        {
            try
            {
                foreach (var bill in e.Bills)
                    EventManager.AddToEventLog(EventSource.Validator, EventCode.ValidatorOnBillMovedToStackerDuringCommand, (bill.UlDenomination / 100).ToString());
                UpdatePayoutAvailableBills();
            }
            catch (Exception ex)
            {
                Logger.Error("Переміщення банкнот до касети не записано", ex);
            }
            SetState(_stateAfterMove);
        }

        #endregion

        #region State

        public PrState State { get; private set; }

        /// <summary>
        /// Also the state PaymentProcessing.IsBusy reads.
        /// </summary>
        public void SetState(PrState prState)
        {
            State = prState;
            PaymentProcessing.PaymentReceiverState = prState;
            NotifyPropertyChanged(nameof(State));
        }

        /// <summary>
        /// The note in the escrow, in hryvnias (the validator reports kopecks).
        /// </summary>
        public decimal? CurrentDenomination
        {
            get { return _currentDenomination; }
            private set
            {
                _currentDenomination = value;
                NotifyPropertyChanged(nameof(CurrentDenomination));
            }
        }

        public int? UnsuccessfulTries { get; set; }

        /// <summary>
        /// Ends the customer's session: the note shown, the failed attempts and a pause are
        /// forgotten.
        /// </summary>
        public void ClearAllImportantVars()
        {
            CurrentDenomination = null;
            UnsuccessfulTries = null;
            _receivePaused = false;
            Logger.Debug("Змінні прийому очищено");
        }

        /// <summary>
        /// Notes the validator reports while paused are left alone (ClearAllImportantVars ends the
        /// pause).
        /// </summary>
        public void PauseReceive()
        {
            _receivePaused = true;
            Logger.Info("Прийом призупинено");
        }

        #endregion

        #region Payout

        public bool CanPayout { get; set; }

        public Dictionary<int, int> PayoutAvailableBills { get; private set; } = new Dictionary<int, int>();

        public decimal? ChangeAmount { get; private set; }

        /// <summary>
        /// Routes each denomination as the stored bill settings say (true: to the payout).
        /// </summary>
        public void SetBillsRouting()
        {
            var validator = Validator;
            if (validator == null || !validator.IsPayout)
                return;
            foreach (var routing in DependencyManager.Resolve<IDBBillsManager>().GetBanknoteRouting())
                validator.SetRouting(routing.Key, routing.Value);
            Logger.Info("Маршрутизацію купюр встановлено");
        }

        public decimal GetPayoutAvailableBills(out Dictionary<int, int> denominations, bool throwExeption = false)
        {
            try
            {
                var validator = Validator;
                denominations = validator != null && validator.IsPayout ? validator.GetAllLevelsNote() : new Dictionary<int, int>();
            }
            catch (Exception ex)
            {
                Logger.Error("Вміст диспенсера не прочитано", ex);
                if (throwExeption)
                    throw;
                denominations = new Dictionary<int, int>();
            }
            return denominations.Sum(level => (decimal)level.Key * level.Value);
        }

        public void UpdatePayoutAvailableBills()
        {
            Dictionary<int, int> denominations;
            ChangeAmount = GetPayoutAvailableBills(out denominations);
            PayoutAvailableBills = denominations;
            NotifyPropertyChanged(nameof(PayoutAvailableBills));
            NotifyPropertyChanged(nameof(ChangeAmount));
        }

        /// <summary>
        /// Starts moving the payout's notes to the cashbox; the receiver stays in
        /// PrStateFloatingByCommand until the validator reports SmartEmptied, then goes to prState.
        /// </summary>
        public bool MoveAllBillsFromPayoutToStacker(out string error, PrState prState = PrState.Idle)
        {
            var validator = Validator;
            if (validator == null || !validator.IsPayout)
            {
                error = "Купюроприймач з диспенсером не знайдено.";
                SetState(prState);
                return false;
            }
            _stateAfterMove = prState;
            SetState(PrState.PrStateFloatingByCommand);
            if (!validator.SmartEmpty())
            {
                error = "Купюроприймач не почав переміщення банкнот до касети.";
                SetState(prState);
                return false;
            }
            error = null;
            return true;
        }

        #endregion

        private void NotifyPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #region Members no part calls

        public PR_ERROR_TYPE? LastErrorType { get; set; }
        public string PaymentReceiverError { get; set; }
        public bool ServiceMenuActive { get; set; }
        public bool IsCassettedRemoved { get; set; }
        public bool CanSearchPrinter { get; set; }
        public bool CanTestPrint { get; set; }

        public int OnNeedFinalizePaymentsInvocationCount => throw new NotSupportedException();
        public PR_ERROR_TYPE ErrorType => throw new NotSupportedException();
        public IDispenserManager Dispenser => throw new NotSupportedException();
        public IDeviceSearchManager<IETicketCardReader> CardReader => throw new NotSupportedException();
        public IBasePrinter DefaultPrinter => throw new NotSupportedException();
        public List<IBasePrinter> Printers => throw new NotSupportedException();
        public PrinterState PrinterState => throw new NotSupportedException();
        public WaitHandle BillStackingHandle => throw new NotSupportedException();
        public bool IsBillStackingInProgress => throw new NotSupportedException();
        public List<BillsInfo> LastCashboxPayoutOperationData => throw new NotSupportedException();
        public bool InCompleteReceiveEvent => throw new NotSupportedException();
        public IDBPayoutManager PayoutContextManager => throw new NotSupportedException();

        public void SearchPrinters(int? nextAttemptToFindPrinter = null) => throw new NotSupportedException();
        public void BeginReceive(CancellationToken? cancellationToken = null) => throw new NotSupportedException();
        public void ContinueReceive() => throw new NotSupportedException();
        public bool CompleteReceive(bool force = false, bool ncp = false) => throw new NotSupportedException();
        public void PrintChecks(ICollection<string> checks) => throw new NotSupportedException();
        public bool PrintCheck(string check, bool fullCut = true) => throw new NotSupportedException();
        public void SetErrorType(PR_DEVICE_ERROR_TYPE setErrorType, bool set) => throw new NotSupportedException();
        public void SetErrorType(PR_ERROR_TYPE setErrorType, bool set, bool needToUpdateLastErrorType = true) => throw new NotSupportedException();
        public void HoldBill(int seconds) => throw new NotSupportedException();
        public void HoldBillInfinite() => throw new NotSupportedException();
        public void TryInstallNewCassette() => throw new NotSupportedException();
        public void PayClientServices() => throw new NotSupportedException();
        public void PayAndCloseCurrentItem(bool printChecks = false, bool isPaid = true) => throw new NotSupportedException();
        public bool SendPaymentNotification(PaymentNotification paymentNotification) => throw new NotSupportedException();
        public List<Payment> LoadPaymentsForCheck() => throw new NotSupportedException();
        public List<PaymentReceipt> GetPaymentCheck(long[] payIds) => throw new NotSupportedException();
        public List<PaymentReceipt> GetPaymentCheckByNcpIds(long[] ncpIds) => throw new NotSupportedException();
        public List<Payment> LoadPaymentsByNcpId(long[] ncpIds) => throw new NotSupportedException();
        public bool DeliverCurrentPayment(IClientService variable) => throw new NotSupportedException();
        public void PayAllCurrentItems(bool isPaid, ICollection<IClientService> clientServices) => throw new NotSupportedException();
        public void OpenAllCurrentItems() => throw new NotSupportedException();
        public void CloseAllCurrentItems(ICollection<IClientService> clientServices, bool printChecks = false, bool isPaid = true) => throw new NotSupportedException();
        public bool CouldBeClosed() => throw new NotSupportedException();
        public void AutoSearchPrinters(int? nextAttemptToFindPrinter = null) => throw new NotSupportedException();
        public void OpenPayout() => throw new NotSupportedException();
        public void OpenPayout(IClientService service) => throw new NotSupportedException();
        public void ClosePayout() => throw new NotSupportedException();
        public void ClosePayout(IClientService service) => throw new NotSupportedException();
        public bool PayoutAmount(int sum, bool isTestPayout = true) => throw new NotSupportedException();
        public bool PayoutByDenomination(Dictionary<int, int> denominations, bool isTestPayout = true) => throw new NotSupportedException();
        public void DisableBillsRouting() => throw new NotSupportedException();
        public bool DeliverCurrentPayout(IClientService variable) => throw new NotSupportedException();
        public void ValidatorReInitialization() => throw new NotSupportedException();

        #endregion
    }
}
