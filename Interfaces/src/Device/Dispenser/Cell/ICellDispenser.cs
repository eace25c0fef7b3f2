using System;

namespace Interfaces.Device.Dispenser.Cell
{

    /// <summary>
    /// Releases a card from the numbered cell.
    /// </summary>
    public interface ICellDispenser : IDevice, IDisposable
    {
        bool ReleaseCell(int cell);

        bool Open(byte comPort);
    }

}
