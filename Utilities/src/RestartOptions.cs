namespace Utilities
{
    public enum RestartOptions : int
    {
        LogOff = 0,
        PowerOff = 0x00000008,
        Reboot = 0x00000002,
        ShutDown = 0x00000001,
        /// <summary>
        /// Negative values are not Windows exit flags and need separate handling.
        /// </summary>
        Suspend = -1,
        Hibernate = -2
    }
}
