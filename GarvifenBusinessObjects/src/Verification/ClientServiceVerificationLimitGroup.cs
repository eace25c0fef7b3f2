using System.Collections.Generic;
using Interfaces.ClientService;

namespace Garvifen.BusinessObjects.Verification
{
    /// <summary>
    /// Services of the basket that share one verification limit.
    /// </summary>
    public class ClientServiceVerificationLimitGroup
    {
        public decimal PayMaxOverride { get; set; }

        public ICollection<IClientService> PaymentsLimitGroup { get; set; } = new List<IClientService>();
    }
}
