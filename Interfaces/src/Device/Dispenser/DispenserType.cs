namespace Interfaces.Device.Dispenser
{
    /// <summary>
    /// None is 0, so an unset value means no dispenser.
    /// </summary>
    public enum DispenserType
    {
        None = 0,
        CVD,
        Cell,
        Syncotek
    }
}
