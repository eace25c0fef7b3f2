namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages
{
    /// <summary>
    /// Message shown to the client during a poll, with flags for how the kiosk proceeds.
    /// </summary>
    public class ClientConfirmationMessage : IBaseMessageResponse
    {
        public string Message { get; set; }
        public bool IsErrorMessage { get; set; }
        /// <summary>
        /// When true, the kiosk stops polling after this message.
        /// </summary>
        public bool NeedEndPoll { get; set; }
        public bool ReturnToDefaultPage { get; set; }
    }
}
