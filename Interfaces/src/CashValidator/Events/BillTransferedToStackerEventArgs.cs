using System;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Аргументы события, описывающего перемещение купюры в картридж
    /// </summary>
    public class BillTransferedToStackerEventArgs : EventArgs
    {
        /// <summary>
        ///     Конструктор
        /// </summary>
        public BillTransferedToStackerEventArgs(decimal ulDenom, Enums.ValidatorCurrency validatorCurrency, Garvifen.BusinessObjects.BillType billType = Garvifen.BusinessObjects.BillType.Unknown)
        {
            // Denomination is decimal, unlike the ulong used by the escrow event for the same
            // bill.
            Denomination = ulDenom;
            ValidatorCurrency = validatorCurrency;
            // BillType defaults to Unknown when the caller does not supply one.
            BillType = billType;
        }

        /// <summary>
        ///     Достоинство купюры в центах
        /// </summary>
        public decimal Denomination { get; }

        /// <summary>
        ///     Валюта купюры
        /// </summary>
        public Enums.ValidatorCurrency ValidatorCurrency { get; }

        public Garvifen.BusinessObjects.BillType BillType { get; }
    }
}
