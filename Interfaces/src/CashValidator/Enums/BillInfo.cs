namespace Interfaces.CashValidator.Enums
{
    /// <summary>
    /// These are public mutable fields rather than properties, so any holder can change them.
    /// </summary>
    public class BillInfo
    {
        public ulong UlDenomination;
        public bool BEnabled;
        public bool BEscrow;
        public bool BHighSecurity;
        public bool BFake;
        public ValidatorCurrency ValidatorCurrency;
    }
}
