using System;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    /// Carries how long the validator's current operation takes, in milliseconds.
    /// </summary>
    public class BusyEventArgs : EventArgs
    {
        private readonly ulong ulMilliSec;

        /// <summary>
        ///     Конструктор
        /// </summary>
        public BusyEventArgs(ulong ulMilliSec)
        {
            this.ulMilliSec = ulMilliSec;
        }

        /// <summary>
        ///     Время выполнения основной операции
        /// </summary>
        public ulong MilliSec
        {
            get { return ulMilliSec; }
        }
    }
}
