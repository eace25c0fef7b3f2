namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Commands a skin can send to the kiosk UI.
    /// </summary>
    public enum SkinCommand
    {
        /// <summary>
        /// Time increase/decrease by seconds. It adds seconds to StopTimer if IsAdditional is true.
        /// </summary>
        Timer = 0,

        /// <summary>
        /// Changes current page to BusinessObjects.Skins.CurrentSkin.Services page.
        /// </summary>
        ServicesWindow = 1,

        /// <summary>
        /// Changes current page to the one which is defined in CommandValue.
        /// </summary>
        OtherWindow = 2
    }

    /// <summary>
    /// Kind of cash a bill acceptor takes.
    /// </summary>
    public enum BillType
    {
        Paper = 0,
        Coin = 1,
        Unknown = -1,
        PaymentAcceptorCashbox = 2
    }

    /// <summary>
    /// Serial port speeds. Each value equals its bit rate, so casting to int gives the baud rate.
    /// </summary>
    public enum BaudRate
    {
        Boud_75 = 75,
        Boud_110 = 110,
        Boud_134 = 134,
        Boud_150 = 150,
        Boud_300 = 300,
        Boud_1200 = 1200,
        Boud_1800 = 1800,
        Boud_2400 = 2400,
        Boud_4800 = 4800,
        Boud_7200 = 7200,
        Boud_9600 = 9600,
        Boud_14400 = 14400,
        Boud_19200 = 19200,
        Boud_38400 = 38400,
        Boud_57600 = 57600,
        Boud_115200 = 115200,
        Boud_128000 = 128000
    }
}
