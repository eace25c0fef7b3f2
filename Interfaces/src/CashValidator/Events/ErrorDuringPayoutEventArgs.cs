using System;
using Interfaces.CashValidator.Enums;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Аргументы события, описывающего ошибку во время выдачи сдачи
    /// </summary>
    public class ErrorDuringPayoutEventArgs : EventArgs
    {
        /// <summary>
        /// Sum is carried as ulong, so it cannot be negative.
        /// </summary>
        private readonly ulong _sum; // Достоинство купюры в центах
        private readonly ErrorDuringPayoutCodes _error; // Код последней операции
        private readonly ValidatorCurrency _validatorCurrency;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public ErrorDuringPayoutEventArgs(ulong sum, ValidatorCurrency validatorCurrency, ErrorDuringPayoutCodes error)
        {
            // Argument order is sum, currency, then error code.
            _sum = sum;
            _validatorCurrency = validatorCurrency;
            _error = error;
        }

        /// <summary>
        ///     Достоинство купюры в центах
        /// </summary>
        public ulong Sum
        {
            get { return _sum; }
        }

        /// <summary>
        ///     Валюта купюры
        /// </summary>
        public ValidatorCurrency ValidatorCurrency
        {
            get { return _validatorCurrency; }
        }

        /// <summary>
        ///     Код последней операции
        /// </summary>
        public ErrorDuringPayoutCodes Error
        {
            get { return _error; }
        }
    }
}
