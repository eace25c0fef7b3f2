/*
 * These are event-argument types that carry data about cash validator events to the handlers of
 * those events: power-up, busy, reject, error, failure, jam, escrow, stacking, dispensing,
 * incomplete payout and notes held in the bezel. Each constructor copies its parameters into
 * public read-write properties without checking them. Every setter is public, so a handler can
 * change an argument object that other handlers on the same event will see later.
 */
using System;
using System.Collections.Generic;
using Interfaces.CashValidator.Enums;
using Interfaces.CashValidator.Objects;
using Garvifen.BusinessObjects;

namespace Interfaces.CashValidator.Events
{
    public class PowerUpEventArgs : EventArgs
    {
        /// <summary>
        /// The caller's list reference is stored, not copied, so later changes to that list show
        /// through PowerUpSequence; null is stored as given.
        /// </summary>
        public PowerUpEventArgs(List<PollResponse> seq)
        { PowerUpSequence = seq; }

        public List<PollResponse> PowerUpSequence { get; set; }
    }

    public class BusyEventArgs : EventArgs
    {
        public BusyEventArgs(bool bInitialize)
        { IsInitiliaze = bInitialize; }

        public bool IsInitiliaze { get; set; }
    }

    public class RejectingBillEventArgs : EventArgs
    {
        public RejectingBillEventArgs(ValidatorRejectCode code)
        { RejectReason = code; }

        public ValidatorRejectCode RejectReason { get; set; }
    }

    public class ValidatorErrorEventArgs : EventArgs
    {
        /// <summary>
        /// int.MinValue marks FailedValue and ActualValue as not given; check for it before using
        /// them.
        /// </summary>
        public ValidatorErrorEventArgs(ValidatorErrorCode errorCode, string operation = "", 
            int failedValue = int.MinValue, int actualValue = int.MinValue)
        {
            // A call with just an error code and one string binds to the message-only constructor
            // below, because C# prefers the overload that fills no parameters from defaults. For
            // example, (code, "Stack") puts "Stack" in ErrorMessage and leaves Operation empty. To
            // set Operation, name the argument or also pass failedValue.
            ErrorCode = errorCode;
            // Empty rather than null, so handlers can read ErrorMessage from this form without a
            // null check.
            ErrorMessage = string.Empty;
            Operation = operation;
            FailedValue = failedValue;
            ActualValue = actualValue;
        }

        /// <summary>
        /// Message-only form: Operation becomes empty and both values keep the int.MinValue
        /// not-given marker.
        /// </summary>
        public ValidatorErrorEventArgs(ValidatorErrorCode errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            ErrorMessage = errorMessage;
            // Empty, like the default in the other constructor, so Operation is non-null unless a
            // caller passes null.
            Operation = string.Empty;
            FailedValue = int.MinValue;
            ActualValue = int.MinValue;            
        }

        public ValidatorErrorCode ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string Operation { get; set; }

        public int FailedValue { get; set; }

        public int ActualValue { get; set; }
    }

    public class FailureEventArgs : EventArgs
    {
        public FailureEventArgs(ValidatorFailureCode failCode, string description)
        {
            FailureCode = failCode;
            Description = description;
        }

        public ValidatorFailureCode FailureCode { get; set; }

        public string Description { get; set; }
    }

    public class BillJammedEventArgs : EventArgs
    {
        public BillJammedEventArgs(int denomination)
        {
            Denomination = denomination;
        }

        public int Denomination { get; set; }
    }

    public class EscrowBillEventArgs : EventArgs
    {
        public EscrowBillEventArgs(int denomination, string currency)
        {
            Denomination = denomination;
            Currency = currency;
        }

        public int Denomination { get; set; }

        public string Currency { get; set; }
    }

    public class BillStackedEventArgs : EventArgs
    {
        /// <summary>
        /// Currency defaults to "UAH" as a string; other currencies must pass it explicitly.
        /// </summary>
        public BillStackedEventArgs(int denomination, bool payoutDevice, bool rejected, string currency = "UAH")
        {
            Denomination = denomination;
            PayoutDevice = payoutDevice;
            Rejected = rejected;
            // The "UAH" default applies only when the argument is omitted; an explicit null is
            // stored as null.
            Currency = currency;
        }

        public int Denomination { get; set; }
        public bool PayoutDevice { get; set; }
        public string Currency { get; set; }
        public bool Rejected { get; set; }
    }


    public class BillTransferedToStackerEventArgs : EventArgs
    {
        public BillTransferedToStackerEventArgs(int denomination)
        {
            Denomination = denomination;
        }

        public int Denomination { get; set; }

        
    }

    public class DispensingBillEventArgs : EventArgs
    {
        public DispensingBillEventArgs(int denomination)
        {
            Denomination = denomination;
        }

        public int Denomination { get; set; }
    }

    public class IncompleteEventArgs : EventArgs
    {
        /// <summary>
        /// NotDispenseValue is the value left unpaid, next to counts of pays and notes.
        /// </summary>
        public IncompleteEventArgs(int numberOfPays, int numberOfNotes, int countNotInValidator, int notDispenseValue)
        {
            // The four counts are stored exactly as passed, with no check that they agree with
            // each other.
            NumberOfPays = numberOfPays;
            NumberOfNotes = numberOfNotes;
            CountNotInValidator = countNotInValidator;
            NotDispenseValue = notDispenseValue;
        }

        public int NumberOfPays { get; set; }

        public int NumberOfNotes { get; set; }

        public int CountNotInValidator { get; set; }
        
        public int NotDispenseValue { get; set; }
    }

    public class NoteHeldInBezelEventArgs : EventArgs
    {
        public NoteHeldInBezelEventArgs(int denomination)
        {
            Denomination = denomination;
        }

        public int Denomination { get; set; }
    }
}
