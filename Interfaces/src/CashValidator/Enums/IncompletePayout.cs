namespace Interfaces.CashValidator.Enums
{
    /// <summary>
    /// Values are ints, so a caller can compare ValueDispensed with ValueRequested to find the
    /// shortfall.
    /// </summary>
    public class IncompletePayout
    {
        public ValidatorCurrency Currency { get; set; }
        public int ValueDispensed { get; set; }
        public int ValueRequested { get; set; }
    }
}
