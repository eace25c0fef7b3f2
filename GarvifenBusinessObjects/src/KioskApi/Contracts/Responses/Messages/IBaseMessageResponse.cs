namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages
{
    /// <summary>
    /// NeedEndPoll tells the poller to stop polling.
    /// </summary>
    public interface IBaseMessageResponse
    {
        bool NeedEndPoll { get; set; }
    }
}
