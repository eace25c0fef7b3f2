using System;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Класс, хранящий аргументы события PowerUp
    /// </summary>
    public class PowerUpEventArgs : EventArgs
    {
        /// <summary>
        /// The flags are independent; at power-up a bill may be reported in both places.
        /// </summary>
        private readonly bool bBillInStacker;
        private readonly bool bBillInValidator;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public PowerUpEventArgs(bool bBillInValidator, bool bBillInStacker)
        {
            // The constructor takes the validator flag first and the stacker flag second.
            this.bBillInValidator = bBillInValidator;
            this.bBillInStacker = bBillInStacker;
        }

        /// <summary>
        ///     Купюра в стакере
        /// </summary>
        public bool BillInValidator
        {
            get { return bBillInValidator; }
        }

        /// <summary>
        ///     Купюра в картридже
        /// </summary>
        public bool BillInStacker
        {
            get { return bBillInStacker; }
        }
    }
}
