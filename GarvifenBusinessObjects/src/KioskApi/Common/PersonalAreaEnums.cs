namespace Garvifen.KioskApi.Common.Enums
{
    public enum AuthorizationStatus
    {
    }

    public enum ResultCodes
    {
    }

    public enum ConfirmTypes
    {
    }
}
