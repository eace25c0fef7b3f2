using System;
using Interfaces.CashValidator.Enums;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Class, reporting the reason for bill reject
    /// </summary>
    public class RejectingBillEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the single reason code reported for rejecting the bill.
        /// </summary>
        private readonly ValidatorRejectCode validatorRejectCode;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public RejectingBillEventArgs(ValidatorRejectCode validatorRejectCode)
        {
            this.validatorRejectCode = validatorRejectCode;
        }

        /// <summary>
        ///     Событие отказа валидатора принять купюру
        /// </summary>
        public ValidatorRejectCode ValidatorRejectCode
        {
            get { return validatorRejectCode; }
        }
    }
}
