// Stand-in for the bill validator with payout (a recycler; no hardware here). Its identity
// (type, serial and part number, whether it has a payout) comes from DeviceInputs. It keeps the
// notes given to it: InsertBill puts a note into the escrow, as a customer does; StackBill sends
// it to the payout when its denomination is routed there (SetRouting) and the device has one,
// else to the cashbox; ReturnBill gives it back. SmartEmpty moves every payout note to the
// cashbox and reports SmartEmptied when done. Members nothing calls throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Garvifen.BusinessObjects;
using Interfaces.CashValidator;
using Interfaces.CashValidator.Enums;
using Interfaces.CashValidator.Events;
using Interfaces.CashValidator.Objects;
using log4net;

namespace Devices
{
    public class CashValidator : ICashValidator
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CashValidator));

        private readonly object _sync = new object();
        private readonly Dictionary<int, bool> _routing = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> _payout = new Dictionary<int, int>();
        private readonly List<int> _cashbox = new List<int>();
        private readonly List<int> _returned = new List<int>();
        private int? _escrow;

        #region Events

        public event EventHandler<PowerUpEventArgs> PowerUp;
        public event EventHandler Initializing;
        public event EventHandler Idling;
        public event EventHandler AcceptingBill;
        public event EventHandler StackingBill;
        public event EventHandler ReturningBill;
        public event EventHandler HoldingBill;
        public event EventHandler Disabled;
        public event EventHandler<BusyEventArgs> Busy;
        public event EventHandler<RejectingBillEventArgs> RejectingBill;
        public event EventHandler CassetteFull;
        public event EventHandler CassetteRemoved;
        public event EventHandler<BillJammedEventArgs> BillJammed;
        public event EventHandler Cheated;
        public event EventHandler Pause;
        public event EventHandler<FailureEventArgs> Failure;
        public event EventHandler<EscrowBillEventArgs> EscrowBill;
        public event EventHandler<BillStackedEventArgs> BillStacked;
        public event EventHandler BillReturned;
        public event EventHandler<ValidatorErrorEventArgs> ValidatorError;
        public event EventHandler<DispensingBillEventArgs> BillDispensed;
        public event EventHandler<DispensingBillEventArgs> BillDispensing;
        public event EventHandler<DispensingBillEventArgs> Floated;
        public event EventHandler<DispensingBillEventArgs> Floating;
        public event EventHandler Emptying;
        public event EventHandler Emptied;
        public event EventHandler<DispensingBillEventArgs> SmartEmptying;
        public event EventHandler<DispensingBillEventArgs> SmartEmptied;
        public event EventHandler<IncompleteEventArgs> IncompleteFloat;
        public event EventHandler<IncompleteEventArgs> IncompletePayout;
        public event EventHandler<NoteHeldInBezelEventArgs> NoteHeldInBezel;
        public event EventHandler NoteStored;
        public event EventHandler JamRecovery;
        public event EventHandler<ErrorDuringPayoutEventArgs> ErrorDuringPayout;
        public event EventHandler<DispensingBillEventArgs> NoteIntoStoreAtReset;
        public event EventHandler<DispensingBillEventArgs> NoteIntoStackerAtReset;
        public event EventHandler<DispensingBillEventArgs> NoteDispensedAtReset;
        public event EventHandler<BillTransferedToStackerEventArgs> BillTransferedToStacker;
        public event EventHandler OnResetedEvent;

        #endregion

        #region What the device reports

        public string PartNumber { get; private set; }
        public string SerialNumber { get; private set; }
        public bool IsPayout { get; private set; }
        public Validators ValidatorType { get; private set; }
        public string PortName { get; set; }
        public ValidatorState CurrentState { get; private set; } = ValidatorState.Undefined;
        public bool IsOpen { get; private set; }
        public bool IsReceivingMoney => _escrow != null;

        /// <summary>
        /// The denominations in the cashbox, in the order they came.
        /// </summary>
        public IList<int> Cashbox { get { lock (_sync) return _cashbox.ToList(); } }

        /// <summary>
        /// The denominations given back to the customer.
        /// </summary>
        public IList<int> Returned { get { lock (_sync) return _returned.ToList(); } }

        #endregion

        /// <summary>
        /// Reads what the device reports about itself; false when it is not connected.
        /// </summary>
        public bool Identify()
        {
            var inputs = DeviceInputs.Of("CashValidator");
            if (inputs == null)
                return false;
            ValidatorType = (Validators)Enum.Parse(typeof(Validators), (string)inputs["Type"]);
            SerialNumber = (string)inputs["SerialNumber"];
            PartNumber = (string)inputs["PartNumber"];
            IsPayout = (bool?)inputs["Payout"] ?? false;
            return true;
        }

        public void Open()
        {
            if (!Identify())
                throw new IOException("Купюроприймач не підключено");
            lock (_sync)
            {
                IsOpen = true;
                CurrentState = ValidatorState.Idling;
            }
            Logger.InfoFormat("Купюроприймач {0} відкрито", SerialNumber);
        }

        public void Close()
        {
            lock (_sync)
            {
                IsOpen = false;
                CurrentState = ValidatorState.Disabled;
            }
            Logger.InfoFormat("Купюроприймач {0} закрито", SerialNumber);
        }

        /// <summary>
        /// A customer puts a note in: it waits in the escrow for StackBill or ReturnBill. False when
        /// the device is closed or already holds a note.
        /// </summary>
        public bool InsertBill(int denomination)
        {
            lock (_sync)
            {
                if (!IsOpen || _escrow != null)
                    return false;
                _escrow = denomination;
                CurrentState = ValidatorState.Escrow;
            }
            EscrowBill?.Invoke(this, new EscrowBillEventArgs((ulong)denomination * 100, ValidatorCurrency.UAH));
            return true;
        }

        public void StackBill()
        {
            int denomination;
            lock (_sync)
            {
                if (_escrow == null)
                    return;
                denomination = _escrow.Value;
                _escrow = null;
                if (IsPayout && _routing.TryGetValue(denomination, out var toPayout) && toPayout)
                    _payout[denomination] = _payout.TryGetValue(denomination, out var count) ? count + 1 : 1;
                else
                    _cashbox.Add(denomination);
                CurrentState = ValidatorState.Idling;
            }
            BillStacked?.Invoke(this, new BillStackedEventArgs(denomination * 100m, ValidatorCurrency.UAH, BillType.Paper));
        }

        public void ReturnBill()
        {
            lock (_sync)
            {
                if (_escrow == null)
                    return;
                _returned.Add(_escrow.Value);
                _escrow = null;
                CurrentState = ValidatorState.Idling;
            }
            BillReturned?.Invoke(this, EventArgs.Empty);
        }

        public void SetRouting(int denom, bool set, ValidatorCurrency currency = ValidatorCurrency.UAH)
        {
            lock (_sync)
                _routing[denom] = set;
        }

        public Dictionary<int, int> GetAllLevelsNote()
        {
            lock (_sync)
                return new Dictionary<int, int>(_payout);
        }

        public int GetNoteAmount(int denom, ValidatorCurrency currency = ValidatorCurrency.UAH)
        {
            lock (_sync)
                return _payout.TryGetValue(denom, out var count) ? count : 0;
        }

        /// <summary>
        /// Starts moving the payout's notes to the cashbox; SmartEmptied, with one entry per note
        /// moved, follows when they are there. False when the device has no payout or is closed.
        /// </summary>
        public bool SmartEmpty()
        {
            lock (_sync)
            {
                if (!IsPayout || !IsOpen)
                    return false;
                CurrentState = ValidatorState.SmartEmptying;
            }
            new Thread(() =>
            {
                // A real device reports the end on a later poll.
                Thread.Sleep(500);
                List<int> moved;
                lock (_sync)
                {
                    moved = _payout.SelectMany(level => Enumerable.Repeat(level.Key, level.Value)).ToList();
                    _cashbox.AddRange(moved);
                    _payout.Clear();
                    CurrentState = ValidatorState.Idling;
                }
                SmartEmptied?.Invoke(this, new DispensingBillEventArgs(moved.Select(denomination =>
                    new BillInfo { UlDenomination = (ulong)denomination * 100, ValidatorCurrency = ValidatorCurrency.UAH }).ToList()));
            }) { IsBackground = true, Name = "CashValidator" }.Start();
            return true;
        }

        #region Members nothing calls

        public byte[] AssetNumber => throw new NotSupportedException();
        public int MaxBillIndex => throw new NotSupportedException();
        public int PayoutChannels => throw new NotSupportedException();
        public bool IsDisabled => throw new NotSupportedException();
        public bool InHoldingState => throw new NotSupportedException();

        public void OnPowerUp(PowerUpEventArgs e) => throw new NotSupportedException();
        public void OnInitializing() => throw new NotSupportedException();
        public void OnIdling() => throw new NotSupportedException();
        public void OnAcceptingBill() => throw new NotSupportedException();
        public void OnStackingBill() => throw new NotSupportedException();
        public void OnReturningBill() => throw new NotSupportedException();
        public void OnHoldingBill() => throw new NotSupportedException();
        public void OnDisabled() => throw new NotSupportedException();
        public void OnBusy(BusyEventArgs e) => throw new NotSupportedException();
        public void OnRejectingBill(RejectingBillEventArgs e) => throw new NotSupportedException();
        public void OnCassetteFull() => throw new NotSupportedException();
        public void OnCassetteRemoved() => throw new NotSupportedException();
        public void OnBillJammed(BillJammedEventArgs e) => throw new NotSupportedException();
        public void OnCheated() => throw new NotSupportedException();
        public void OnPause() => throw new NotSupportedException();
        public void OnFailure(FailureEventArgs e) => throw new NotSupportedException();
        public void OnEscrowBill(EscrowBillEventArgs e) => throw new NotSupportedException();
        public void OnBillStacked(BillStackedEventArgs e) => throw new NotSupportedException();
        public void OnBillReturned() => throw new NotSupportedException();
        public void OnValidatorError(ValidatorErrorEventArgs e) => throw new NotSupportedException();
        public void OnBillDispensed(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnBillDispensing(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnFloating(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnFloated(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnEmptying() => throw new NotSupportedException();
        public void OnEmptied() => throw new NotSupportedException();
        public void OnSmartEmptying(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnSmartEmptied(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnHopperJammed(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnIncompleteFloat(IncompleteEventArgs e) => throw new NotSupportedException();
        public void OnIncompletePayout(IncompleteEventArgs e) => throw new NotSupportedException();
        public void OnNoteHeldInBezel(NoteHeldInBezelEventArgs e) => throw new NotSupportedException();
        public void OnNoteStored() => throw new NotSupportedException();
        public void OnJamRecovery() => throw new NotSupportedException();
        public void OnErrorDuringPayout(ErrorDuringPayoutEventArgs e) => throw new NotSupportedException();
        public void OnNoteIntoStoreAtReset(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnNoteIntoStackerAtReset(DispensingBillEventArgs e) => throw new NotSupportedException();
        public void OnNoteDispensedAtReset(DispensingBillEventArgs e) => throw new NotSupportedException();

        public void OnBillDispensedCallback(object arg) => throw new NotSupportedException();
        public void OnFloatingCallback(object arg) => throw new NotSupportedException();
        public void OnFloatedCallback(object arg) => throw new NotSupportedException();
        public void OnHopperJammedCallback(object arg) => throw new NotSupportedException();
        public void OnIncompleteFloatCallback(object arg) => throw new NotSupportedException();
        public void OnIncompletePatoutCallback(object arg) => throw new NotSupportedException();
        public void OnNoteHeldInBezelCallback(object arg) => throw new NotSupportedException();
        public void OnNoteStoredCallback(object arg) => throw new NotSupportedException();
        public void OnPowerUpCallback(object arg) => throw new NotSupportedException();
        public void OnInitializingCallback(object arg) => throw new NotSupportedException();
        public void OnIdlingCallback(object arg) => throw new NotSupportedException();
        public void OnAcceptingBillCallback(object arg) => throw new NotSupportedException();
        public void OnStackingBillCallback(object arg) => throw new NotSupportedException();
        public void OnReturningBillCallback(object arg) => throw new NotSupportedException();
        public void OnHoldingBillCallback(object arg) => throw new NotSupportedException();
        public void OnDisabledCallback(object arg) => throw new NotSupportedException();
        public void OnBusyCallback(object arg) => throw new NotSupportedException();
        public void OnRejectingBillCallback(object arg) => throw new NotSupportedException();
        public void OnCassetteFullCallback(object arg) => throw new NotSupportedException();
        public void OnCassetteRemovedCallback(object arg) => throw new NotSupportedException();
        public void OnBillJammedCallback(object arg) => throw new NotSupportedException();
        public void OnCheatedCallback(object arg) => throw new NotSupportedException();
        public void OnPauseCallback(object arg) => throw new NotSupportedException();
        public void OnFailureCallback(object arg) => throw new NotSupportedException();
        public void OnEscrowBillCallback(object arg) => throw new NotSupportedException();
        public void OnBillStackedCallback(object arg) => throw new NotSupportedException();
        public void OnBillReturnedCallback(object arg) => throw new NotSupportedException();
        public void OnValidatorErrorCallback(object arg) => throw new NotSupportedException();
        public void OnNoteDispensedAtResetCallback(object arg) => throw new NotSupportedException();
        public void OnNoteIntoStackerAtResetCallback(object arg) => throw new NotSupportedException();
        public void OnNoteIntoStoreAtResetCallback(object arg) => throw new NotSupportedException();
        public void OnErrorDuringPayoutCallback(object arg) => throw new NotSupportedException();
        public void OnJamRecoveryCallback(object arg) => throw new NotSupportedException();
        public void OnEmptyingCallback(object arg) => throw new NotSupportedException();
        public void OnEmptiedCallback(object arg) => throw new NotSupportedException();
        public void OnSmartEmptiedCallback(object arg) => throw new NotSupportedException();
        public void OnBillDispensingCallback(object arg) => throw new NotSupportedException();
        public void OnBillTransferedToStackerCllback(object arg) => throw new NotSupportedException();

        public void Detect() => throw new NotSupportedException();
        public bool GetRouting(int denom, ValidatorCurrency currency = ValidatorCurrency.UAH) => throw new NotSupportedException();
        public void Reset() => throw new NotSupportedException();
        public void Disable() => throw new NotSupportedException();
        public void Enable(bool bEscrow) => throw new NotSupportedException();
        public void HoldBill() => throw new NotSupportedException();
        public bool IsBillSupported(int index) => throw new NotSupportedException();
        public BillInfo GetBillInfo(int index) => throw new NotSupportedException();
        public BillInfo GetBillInfo(ulong ulDenom, ValidatorCurrency validatorCurrency) => throw new NotSupportedException();
        public string GetRejectCodeDescr(ValidatorRejectCode code) => throw new NotSupportedException();
        public string GetFailureCodeDescr(ValidatorFailureCode code) => throw new NotSupportedException();
        public int GetBillIndex(ulong ulDenom, ValidatorCurrency validatorCurrency) => throw new NotSupportedException();
        public ValidatorCurrency GetCurrency(char[] countryCode) => throw new NotSupportedException();
        public void Poll(ref ValidatorState validatorState, ref byte data) => throw new NotSupportedException();
        public void Poll(ref ValidatorState validatorState, ref object data, ref List<PollResponse> states) => throw new NotSupportedException();
        public void InitializeBillTable() => throw new NotSupportedException();
        public void UpdateBillTable() => throw new NotSupportedException();
        public string GetDatasetVersion() => throw new NotSupportedException();
        public bool EnablePayout() => throw new NotSupportedException();
        public bool DisablePayout() => throw new NotSupportedException();
        public void DisplayOn() => throw new NotSupportedException();
        public void DisplayOff() => throw new NotSupportedException();
        public void ConfigureBezel(byte red, byte green, byte blue, bool set = false) => throw new NotSupportedException();
        public bool PayoutAmount(int sum, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH) => throw new NotSupportedException();
        public bool PayoutByDenomination(Dictionary<int, int> denominations, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH) => throw new NotSupportedException();
        public bool FloatAmount(int sum, int minPayout, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH) => throw new NotSupportedException();
        public bool FloatByDenomination(Dictionary<int, int> denominations, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH) => throw new NotSupportedException();
        public bool EmptyAll() => throw new NotSupportedException();
        public bool HaltPayout() => throw new NotSupportedException();
        public List<BillsInfo> CashboxPayoutOperationData() => throw new NotSupportedException();
        public bool ReInitialization() => throw new NotSupportedException();

        #endregion
    }
}
