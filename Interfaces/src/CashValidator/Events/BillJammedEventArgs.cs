using System;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Аргументы события, описывающего "застревание" купюры в картридже или в валидаторе
    /// </summary>
    public class BillJammedEventArgs : EventArgs
    {
        /// <summary>
        /// The flags are independent, so both can be true at once and callers should check each.
        /// </summary>
        private readonly bool bInCassette;
        private readonly bool bInValidator;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public BillJammedEventArgs(bool bInValidator, bool bInCassette)
        {
            // Argument order is validator first, then cassette; swapping them at a call site still
            // compiles.
            this.bInValidator = bInValidator;
            this.bInCassette = bInCassette;
        }

        /// <summary>
        ///     Признак того, что купюра застряла в стакере
        /// </summary>
        public bool InValidator
        {
            get { return bInValidator; }
        }

        /// <summary>
        ///     Признак того, что купюра застряла в картридже
        /// </summary>
        public bool InCassette
        {
            get { return bInCassette; }
        }
    }
}
