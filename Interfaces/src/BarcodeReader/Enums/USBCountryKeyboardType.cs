namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Implicit values run 0 to 19 through Russia; Slovakia is fixed at 21, so 20 is skipped and
    /// later members count from 21.
    /// </summary>
    public enum USBCountryKeyboardType
    {
        US,
        Belgium,
        Brazil,
        Canada,
        Czechoslovakia,
        Denmark,
        Finland,
        France,
        GermanyAustria,
        Greece,
        Hungary,
        Israel,
        Italy,
        LatinAmericaSouthAmerica,
        Netherlands,
        Norway,
        Poland,
        Portugal,
        Romania,
        Russia,
        /// <summary>
        /// Explicit 21 keeps this and later values fixed; 20 has no member.
        /// </summary>
        Slovakia = 21,
        Spain,
        Sweden,
        Switzerland,
        Turkey_F,
        Turkey_Q,
        UK,
        Japan,
    }
}
