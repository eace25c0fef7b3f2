using System;

namespace Interfaces.CashValidator.Events
{
    public class NoteHeldInBezelEventArgs : EventArgs
    {
        /// <summary>
        /// The amount is ulong in cents, matching the escrow event rather than the decimal stacked
        /// event.
        /// </summary>
        private readonly ulong ulDenom;
        private readonly Enums.ValidatorCurrency validatorCurrency;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public NoteHeldInBezelEventArgs(ulong ulDenom, Enums.ValidatorCurrency validatorCurrency)
        {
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
