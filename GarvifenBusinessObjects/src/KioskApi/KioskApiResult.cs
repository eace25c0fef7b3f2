namespace Garvifen.BusinessObjects.KioskApi
{
    /// <summary>
    /// The outcome of a kiosk API call.
    /// </summary>
    public class KioskApiResult
    {
    }

    /// <summary>
    /// The outcome of a kiosk API call that returns data.
    /// </summary>
    public class KioskApiResult<T> : KioskApiResult
    {
    }
}
