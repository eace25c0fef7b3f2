using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Bank
{
    /// <summary>
    /// Generic bank push request that names the bank in a string.
    /// </summary>
    public class BankPushRequest : BasePushRequest
    {
        public string Bank { get; set; }
    }
}
