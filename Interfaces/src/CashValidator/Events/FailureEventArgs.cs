using System;
using Interfaces.CashValidator.Enums;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Аргументы события, описывающего ошибку валидатора
    /// </summary>
    public class FailureEventArgs : EventArgs
    {
        /// <summary>
        /// Wraps one failure code and never changes after construction.
        /// </summary>
        private readonly ValidatorFailureCode validatorFailureCode;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public FailureEventArgs(ValidatorFailureCode validatorFailureCode)
        {
            this.validatorFailureCode = validatorFailureCode;
        }

        /// <summary>
        ///     Код ошибки
        /// </summary>
        public ValidatorFailureCode ValidatorFailureCode
        {
            get { return validatorFailureCode; }
        }
    }
}
