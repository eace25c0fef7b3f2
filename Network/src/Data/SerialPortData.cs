namespace Network.Data
{
    /// <summary>
    /// Port name and speed for opening a serial port.
    /// </summary>
    public class SerialPortData
    {
        public string PortName { get; set; }
        public int BaudRate { get; set; }
    }
}
