using System;
using Garvifen.BusinessObjects;
using Interfaces.CashValidator.Enums;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    ///     Аргументы события, описывающего установленный во вставок купюроприемника
    /// </summary>
    public class BillStackedEventArgs : EventArgs
    {
        /// <summary>
        ///     Конструктор
        /// </summary>
        public BillStackedEventArgs(decimal ulDenom, ValidatorCurrency validatorCurrency, BillType billType = BillType.Unknown, bool fake = false)
        {
            // Denomination is decimal here, while the escrow and bezel arguments use ulong for the
            // same amount in cents.
            Denomination = ulDenom;
            ValidatorCurrency = validatorCurrency;
            // Callers that omit billType get BillType.Unknown, and callers that omit fake get
            // false.
            BillType = billType;
            Fake = fake;
        }

        /// <summary>
        ///     Достоинство купюры в центах
        /// </summary>
        public decimal Denomination { get; }

        /// <summary>
        ///     Валюта купюры
        /// </summary>
        public ValidatorCurrency ValidatorCurrency { get; }

        public BillType BillType { get; }

        /// <summary>
        ///     Значение "true" - купюра опознана как фальшивая
        /// </summary>
        public bool Fake { get; }

    }
}
