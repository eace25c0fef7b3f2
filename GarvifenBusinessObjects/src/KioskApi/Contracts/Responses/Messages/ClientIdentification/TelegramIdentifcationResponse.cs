using Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientIdentification;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.ClientIdentification
{
    /// <summary>
    /// Telegram identification reply, adding how the code was sent.
    /// </summary>
    public class TelegramIdentifcationResponse : PollClientIdentificationBaseResponse
    {
        public CodeSender CodeSender { get; set; }
    }
}
