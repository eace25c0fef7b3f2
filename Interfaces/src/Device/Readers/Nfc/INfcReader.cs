namespace Interfaces.Device.Readers.Nfc {
    /// <summary>
    /// NFC reader that opens without a port.
    /// </summary>
    public interface INfcReader:ICardReader, IDevice {
        bool Open( );
    }
}
