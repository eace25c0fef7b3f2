using System;
using System.Collections.Generic;
using Interfaces.CashValidator.Enums;
using Interfaces.CashValidator.Events;
using Interfaces.CashValidator.Objects;
using Garvifen.BusinessObjects;

namespace Interfaces.CashValidator
{
    /// <summary>
    /// Contract for one banknote acceptor or recycler: device events, their raise methods,
    /// poll-driven callbacks, bill table lookups and payout control.
    /// </summary>
    public interface ICashValidator : IBaseCashValidator
    {
        #region Events

        event EventHandler<PowerUpEventArgs> PowerUp;
        event EventHandler Initializing;
        event EventHandler Idling;
        event EventHandler AcceptingBill;
        event EventHandler StackingBill;
        event EventHandler ReturningBill;
        event EventHandler HoldingBill;
        event EventHandler Disabled;
        event EventHandler<BusyEventArgs> Busy;
        event EventHandler<RejectingBillEventArgs> RejectingBill;
        event EventHandler CassetteFull;
        event EventHandler CassetteRemoved;
        event EventHandler<BillJammedEventArgs> BillJammed;
        event EventHandler Cheated;
        event EventHandler Pause;
        event EventHandler<FailureEventArgs> Failure;
        event EventHandler<EscrowBillEventArgs> EscrowBill;
        event EventHandler<BillStackedEventArgs> BillStacked;
        event EventHandler BillReturned;
        event EventHandler<ValidatorErrorEventArgs> ValidatorError;

        /// <summary>
        /// Dispensing events all carry the denomination of the single note they report, through
        /// DispensingBillEventArgs.
        /// </summary>
        event EventHandler<DispensingBillEventArgs> BillDispensed;
        event EventHandler<DispensingBillEventArgs> BillDispensing;
        event EventHandler<DispensingBillEventArgs> Floated;
        event EventHandler<DispensingBillEventArgs> Floating;
        event EventHandler Emptying;
        event EventHandler Emptied;
        event EventHandler<DispensingBillEventArgs> SmartEmptying;
        event EventHandler<DispensingBillEventArgs> SmartEmptied;
        /// <summary>
        /// Incomplete float and payout report counts and the value left unpaid rather than one
        /// note.
        /// </summary>
        event EventHandler<IncompleteEventArgs> IncompleteFloat;
        event EventHandler<IncompleteEventArgs> IncompletePayout;
        event EventHandler<NoteHeldInBezelEventArgs> NoteHeldInBezel;
        event EventHandler NoteStored;
        event EventHandler JamRecovery;
        event EventHandler<ErrorDuringPayoutEventArgs> ErrorDuringPayout;
        event EventHandler<DispensingBillEventArgs> NoteIntoStoreAtReset;
        event EventHandler<DispensingBillEventArgs> NoteIntoStackerAtReset;
        event EventHandler<DispensingBillEventArgs> NoteDispensedAtReset;
        event EventHandler<BillTransferedToStackerEventArgs> BillTransferedToStacker;
        /// <summary>
        /// Plain EventHandler, so subscribers get no data about the reset.
        /// </summary>
        event EventHandler OnResetedEvent;

        #endregion

        #region Properties

        string PartNumber { get; }
        string SerialNumber { get; }
        byte[] AssetNumber { get; }
        /// <summary>
        /// Values come from ValidatorState, whose numeric ranges group interim, normal, error and
        /// event states.
        /// </summary>
        ValidatorState CurrentState { get; }
        /// <summary>
        /// Bounds the index accepted by IsBillSupported and GetBillInfo.
        /// </summary>
        int MaxBillIndex { get; }
        bool IsOpen { get; }
        /// <summary>
        /// Payout members below, such as PayoutAmount and EmptyAll, apply to recycling devices;
        /// IsPayout and PayoutChannels describe that ability.
        /// </summary>
        bool IsPayout { get; }
        int PayoutChannels { get; }
        /// <summary>
        /// A Validators flags value; Auto has every device bit set.
        /// </summary>
        Validators ValidatorType { get;}
        string PortName { get; set; }

        bool InHoldingState { get; }
        #endregion

        #region On...(xxx)

        /// <summary>
        /// Each On method raises the event of the same name; the matching Callback method takes an
        /// untyped object argument, so its payload type must agree with what the raise method
        /// expects.
        /// </summary>
        void OnPowerUp(PowerUpEventArgs e);
        void OnInitializing();
        void OnIdling();
        void OnAcceptingBill();
        void OnStackingBill();
        void OnReturningBill();
        void OnHoldingBill();
        void OnDisabled();
        void OnBusy(BusyEventArgs e);
        void OnRejectingBill(RejectingBillEventArgs e);
        void OnCassetteFull();
        void OnCassetteRemoved();
        void OnBillJammed(BillJammedEventArgs e);
        void OnCheated();
        void OnPause();
        void OnFailure(FailureEventArgs e);
        void OnEscrowBill(EscrowBillEventArgs e);
        void OnBillStacked(BillStackedEventArgs e);
        void OnBillReturned();
        void OnValidatorError(ValidatorErrorEventArgs e);

        void OnBillDispensed(DispensingBillEventArgs e);
        void OnBillDispensing(DispensingBillEventArgs e);
        void OnFloating(DispensingBillEventArgs e);
        void OnFloated(DispensingBillEventArgs e);
        void OnEmptying();
        void OnEmptied();
        void OnSmartEmptying(DispensingBillEventArgs e);
        void OnSmartEmptied(DispensingBillEventArgs e);
        /// <summary>
        /// There is no HopperJammed event; this raise method and its callback have no public event
        /// of their own.
        /// </summary>
        void OnHopperJammed(DispensingBillEventArgs e);
        void OnIncompleteFloat(IncompleteEventArgs e);
        void OnIncompletePayout(IncompleteEventArgs e);
        void OnNoteHeldInBezel(NoteHeldInBezelEventArgs e);
        void OnNoteStored();
        void OnJamRecovery();
        void OnErrorDuringPayout(ErrorDuringPayoutEventArgs e);
        void OnNoteIntoStoreAtReset(DispensingBillEventArgs e);
        void OnNoteIntoStackerAtReset(DispensingBillEventArgs e);
        void OnNoteDispensedAtReset(DispensingBillEventArgs e);

        #endregion

        #region On...xxx(xx)

        void OnBillDispensedCallback(object arg);
        void OnFloatingCallback(object arg);
        void OnFloatedCallback(object arg);
        void OnHopperJammedCallback(object arg);
        void OnIncompleteFloatCallback(object arg);
        /// <summary>
        /// Spelled Patout; implementers must match this name exactly.
        /// </summary>
        void OnIncompletePatoutCallback(object arg);
        void OnNoteHeldInBezelCallback(object arg);
        void OnNoteStoredCallback(object arg);
        #endregion

        #region On...Callback?

        void OnPowerUpCallback(object arg);
        void OnInitializingCallback(object arg);
        void OnIdlingCallback(object arg);
        void OnAcceptingBillCallback(object arg);
        void OnStackingBillCallback(object arg);
        void OnReturningBillCallback(object arg);
        void OnHoldingBillCallback(object arg);
        void OnDisabledCallback(object arg);
        void OnBusyCallback(object arg);
        void OnRejectingBillCallback(object arg);
        void OnCassetteFullCallback(object arg);
        void OnCassetteRemovedCallback(object arg);
        void OnBillJammedCallback(object arg);
        void OnCheatedCallback(object arg);
        void OnPauseCallback(object arg);
        void OnFailureCallback(object arg);
        void OnEscrowBillCallback(object arg);
        void OnBillStackedCallback(object arg);
        void OnBillReturnedCallback(object arg);
        void OnValidatorErrorCallback(object arg);

        void OnNoteDispensedAtResetCallback(object arg);
        void OnNoteIntoStackerAtResetCallback(object arg);
        void OnNoteIntoStoreAtResetCallback(object arg);
        
        void OnErrorDuringPayoutCallback(object arg);
        void OnJamRecoveryCallback(object arg);
        void OnEmptyingCallback(object arg);
        void OnEmptiedCallback(object arg);
        void OnSmartEmptiedCallback(object arg);

        void OnBillDispensingCallback(object arg);
        #endregion
        
        #region Default Methods

        void Open();
        
        void Close();

        void Reset();

        void Disable();

        /// <summary>
        /// bEscrow chooses whether accepted notes stop in escrow, which is where EscrowBill is
        /// raised, or go straight on.
        /// </summary>
        void Enable(bool bEscrow);

        /// <summary>
        /// Touch request (only for banknoteOut pcs of 1000 uah)
        /// </summary>
        void HoldBill();

        #endregion

        #region BillTable

        bool IsBillSupported(int index);

        BillInfo GetBillInfo(int index);

        /// <summary>
        /// Looks a note up by denomination and currency instead of by table index.
        /// </summary>
        BillInfo GetBillInfo(ulong ulDenom, ValidatorCurrency validatorCurrency);

        string GetRejectCodeDescr(ValidatorRejectCode code);

        string GetFailureCodeDescr(ValidatorFailureCode code);


        #endregion

        int GetBillIndex(ulong ulDenom, ValidatorCurrency validatorCurrency);
        ValidatorCurrency GetCurrency(char[] countryCode);

        /// <summary>
        /// Both overloads return results through ref parameters; the list overload can report
        /// several poll responses from one poll.
        /// </summary>
        void Poll(ref ValidatorState validatorState, ref byte data);

        void Poll(ref ValidatorState validatorState, ref object data, ref List<PollResponse> states);

        #region Managment

        void Detect();

        bool Identify();

        void InitializeBillTable();

        void UpdateBillTable();

        string GetDatasetVersion();

        bool EnablePayout();

        bool DisablePayout();

        void DisplayOn();

        void DisplayOff();

        /// <summary>
        /// Colour components are bytes, 0 to 255 each.
        /// </summary>
        void ConfigureBezel(byte red, byte green, byte blue, bool @set = false);

        // Stacker code start

        int GetNoteAmount(int denom, ValidatorCurrency currency = ValidatorCurrency.UAH);
        void SetRouting(int denom, bool @set, ValidatorCurrency currency = ValidatorCurrency.UAH);
        bool GetRouting(int denom, ValidatorCurrency currency = ValidatorCurrency.UAH);

        /// <summary>
        /// A false return comes with errorCode saying why, such as not enough value in the device
        /// or the exact sum cannot be made up; isRealPay defaults to false, so a call pays out only
        /// when asked.
        /// </summary>
        bool PayoutAmount(int sum, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH);
        /// <summary>
        /// Keys are denominations and values are note counts.
        /// </summary>
        bool PayoutByDenomination(Dictionary<int, int> denominations, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH);
        /// <summary>
        /// minPayout is a separate lower bound passed along with the target sum.
        /// </summary>
        bool FloatAmount(int sum, int minPayout, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH);
        bool FloatByDenomination(Dictionary<int, int> denominations, out PayoutAmountErrorCode errorCode, bool isRealPay = false, ValidatorCurrency currency = ValidatorCurrency.UAH);

        /// <summary>
        /// Keyed by denomination, one stored note count per key.
        /// </summary>
        Dictionary<int, int> GetAllLevelsNote();

        bool EmptyAll();

        bool SmartEmpty();

        bool HaltPayout();

        List<Garvifen.BusinessObjects.BillsInfo> CashboxPayoutOperationData();

        #endregion

        /// <summary>
        /// Сброс сытых купюр сразу в касету после инициализации и неразу после активации шторки.
        /// </summary>
        /// <returns></returns>
        bool ReInitialization();
        /// <summary>
        /// Spelled Cllback; implementers must match this name exactly.
        /// </summary>
        void OnBillTransferedToStackerCllback(object arg);
    }
}
