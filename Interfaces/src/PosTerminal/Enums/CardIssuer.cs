namespace Interfaces.PosTerminal.Enums
{
    /// <summary>
    /// Internal to this assembly. The numbers are set explicitly, so stored values stay fixed if
    /// members are added.
    /// </summary>
    enum CardIssuer
    {
        Visa = 0,
        MasterCard = 1,
        Other = 2
    }
}
