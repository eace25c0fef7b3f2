namespace Interfaces.Device
{
    /// <summary>
    /// Values are explicit, so codes keep their meaning when stored or sent; keep existing numbers
    /// when adding members.
    /// </summary>
    public enum DeviceType
    {
        None = 0,
        Printer = 1,
        Validator = 2,
        Modem = 3,
        CPU = 4,
        RAM = 5,
        VideoAdapter = 6,
        HDD = 7,
        Motherboard = 8,
        /// <summary>
        /// Members here cover host hardware and OS as well as peripherals.
        /// </summary>
        Mac = 9,
        OS = 10,
        Lan = 11,
        Pos = 12,
        NfcReader = 13,
        ETicketReader = 14,
        CVDDispenser = 15,
        CellDispenser = 16,
        SyncotekDispenser = 17,
        AlbericiCoinAcceptor = 18,
        MindeoBarcodeReader = 19,
        BarcodeReader = 20,
        Display = 21,
        DisplaySecond = 22
    }
}
