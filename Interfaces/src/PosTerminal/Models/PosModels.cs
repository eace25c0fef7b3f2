namespace Interfaces.PosTerminal.Models
{
    public class PaymentOperationResult
    {
    }

    public class SettlementOperationResult
    {
    }

    /// <summary>
    /// A POS payment that Purchase started and Confirm completes.
    /// </summary>
    public class PaymentInfo
    {
    }
}
