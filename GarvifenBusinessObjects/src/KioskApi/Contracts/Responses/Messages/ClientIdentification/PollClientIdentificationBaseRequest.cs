using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.ClientIdentification
{
    /// <summary>
    /// Poll request for client identification, tied to one or more payments.
    /// </summary>
    public class PollClientIdentificationBaseRequest : IBasePollPushRequest
    {
        public long PayId { get; set; }
        /// <summary>
        /// Lets one poll cover several payments as well as the single PayId.
        /// </summary>
        public IEnumerable<long> PayIds { get; set; }
        public long CnsId { get; set; }
    }
}
