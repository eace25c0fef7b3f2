namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.ClientIdentification
{
    /// <summary>
    /// Identification poll request over Telegram; same fields as the base poll request.
    /// </summary>
    public class TelegramIdentifcationRequest : PollClientIdentificationBaseRequest
    {
    }
}
