namespace Garvifen.BusinessObjects.HardwareInfo
{
    /// <summary>
    /// No explicit values, so Mainboard is 0. Inserting a member renumbers everything after it.
    /// </summary>
    public enum HardwareType
    {
        Mainboard,
        SuperIO,
        CPU,
        RAM,
        GpuNvidia,
        GpuAti,
        TBalancer,
        Heatmaster,
        HDD
    }
}
