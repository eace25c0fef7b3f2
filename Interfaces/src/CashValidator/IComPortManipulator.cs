using System;

namespace Interfaces.CashValidator
{
    /// <summary>
    /// Disposable, so disposing it releases the serial port.
    /// </summary>
    public interface IComPortManipulator : IDisposable
    {
        /// <summary>
        /// Reads up to count bytes into buffer from offset and returns the count read.
        /// </summary>
        int ReadFromSerialPort(ref byte[] buffer, int offset, int count);

        void WriteToSerialPort(byte[] buffer, int offset, int count);
    }
}
