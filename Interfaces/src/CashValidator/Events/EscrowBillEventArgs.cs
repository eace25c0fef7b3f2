using System;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Аргументы события, описывающего установленный во вставок купюроприемника
    /// </summary>
    public class EscrowBillEventArgs : EventArgs
    {
        /// <summary>
        /// The amount is ulong in cents, while the stacked event uses decimal.
        /// </summary>
        private readonly ulong ulDenom;
        private readonly Enums.ValidatorCurrency validatorCurrency;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public EscrowBillEventArgs(ulong ulDenom, Enums.ValidatorCurrency validatorCurrency)
        {
            // Values are fixed at construction and exposed as read-only properties.
            this.ulDenom = ulDenom;
            this.validatorCurrency = validatorCurrency;
        }

        /// <summary>
        ///     Достоинство купюры в центах
        /// </summary>
        public ulong Denomination
        {
            get { return ulDenom; }
        }

        /// <summary>
        ///     Валюта купюры
        /// </summary>
        public Enums.ValidatorCurrency ValidatorCurrency
        {
            get { return validatorCurrency; }
        }
    }
}
