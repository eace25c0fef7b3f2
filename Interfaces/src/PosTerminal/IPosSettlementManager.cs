namespace Interfaces.PosTerminal
{
    using Interfaces.PosTerminal.Models;
    using System;

    /// <summary>
    /// Settlement of the card terminal; a null merchantId does not name a particular merchant.
    /// </summary>
    public interface IPosSettlementManager : IInitializable, IDisposable
    {
        SettlementOperationResult Settlement(byte? merchantId);

        /// <summary>
        /// Starts a settlement no matter the usual conditions; reason describes why.
        /// </summary>
        void ForceSettlement(string reason);
    }
}
