using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base
{
    /// <summary>
    /// Common request for bank push polls, keyed by payment id or ids.
    /// </summary>
    public class BasePushRequest : IBasePollPushRequest
    {
        public long PayId { get; set; }
        public IEnumerable<long> PayIds { get; set; }
    }
}
