using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Bank
{
    /// <summary>
    /// Reply to the generic bank push request.
    /// </summary>
    public class BankPushResponse : BasePushResponse
    {
    }
}
