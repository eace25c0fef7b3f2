namespace Interfaces.Network.Enums
{
    /// <summary>
    /// Kind of network interface; Undefined is the default value of the type.
    /// </summary>
    public enum InterfaceType
    {
        Undefined,
        Lan,
        Modem
    }
}
