namespace Interfaces.Event
{
    /// <summary>
    /// There is no 5; the numbers match the EventCode hundreds up to 8.
    /// </summary>
    public enum EventSource
    {
        Printer = 1,
        Validator = 2,
        Modem = 3,
        Player = 4,
        Security = 6,
        Software = 7,
        DataBase = 8,
        Equipment = 9,
        PosTerminal = 10,
        Reader = 11,
        CoinAcceptor = 12,
        Dispenser = 13,
        NFC = 14,
        Config = 15,
        Display = 16,
        BarcodeReader = 17,
        Service = 18,
        /// <summary>
        /// The spelling of this name is used as is.
        /// </summary>
        Cretificate = 19,
        RemoteController = 20,

        /// <summary>
        /// Names the remote controller uses for the members above.
        /// </summary>
        BaseController = RemoteController,
        Certificate = Cretificate,
        DB = DataBase,
    }
}
