namespace Garvifen.BusinessObjects.KioskApi.Data
{
    /// <summary>
    /// The client of a personal-area session.
    /// </summary>
    public class ClientData
    {
    }

    public class ClientPassport
    {
    }

    public class ClientAddress
    {
    }
}
