namespace Interfaces.CashValidator
{
    /// <summary>
    /// Minimal bill acceptor contract: decide the fate of the inserted note.
    /// </summary>
    public interface IBaseCashValidator
    {
        /// <summary>
        /// Keeps the inserted note.
        /// </summary>
        void StackBill();
        /// <summary>
        /// Gives the inserted note back.
        /// </summary>
        void ReturnBill();
        bool IsReceivingMoney { get; }
        bool IsDisabled { get; }
    }
}
