namespace Interfaces.DB.Enums
{
    /// <summary>
    /// The numbers are fixed values; keep them unchanged when adding members.
    /// </summary>
    public enum KioskConfigParameters
    {
        EnableRoute = 0,

        EnableFirewall = 1,

        NetFramework = 2,

        ComPort = 3,

        Validator = 4,

        ComPortsList = 5,

        VirtualPortSecurity = 6,

        EnablePrinterManager = 7,

        NfcCardReader = 8,

        NetworkAddress = 9
    }
}
