namespace Garvifen.BusinessObjects.HardwareInfo
{
    /// <summary>
    /// The trailing comments list which hardware reports each sensor. Values count from 0.
    /// </summary>
    public enum SensorType
    {
        Voltage,    // mainboard, cpu, gpu
        Clock,      // cpu, gpu
        Temperature,// mainboard, cpu, gpu, hdd
        Load,       // cpu, gpu, ram
        Fan,        // mainboard, gpu
        Flow,       // mainboard
        Control,    // mainboard
        Level,      // ram
        Factor,     // cpu
        Power,      // cpu
        Data        // ram
    }
}
