using System;

namespace Interfaces.Modules
{
    /// <summary>
    /// Delivers stored payments and can stop payments from being taken.
    /// </summary>
    public interface IPaymentsSender : IInitializable
    {
        event EventHandler DisableReceivePayments;
        event EventHandler EnableReceivePayments;
        bool ReceivePaymentsEnabled { get; }
        /// <summary>
        /// Отправить неотправленных платежи
        /// </summary>
        /// <returns>Количество обработанных платежей</returns>
        int DeliverUndeliveredPayments();
    }
}
