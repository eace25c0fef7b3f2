using System.Collections.Generic;
using Garvifen.BusinessObjects.Verification;

namespace Interfaces.ClientService
{
    /// <summary>
    /// The verification of the current session: its id, the methods offered and the limits.
    /// </summary>
    public class VerificationInfo
    {
        public long VerificationId { get; set; }

        public ICollection<VerificationMethod> VerificationMethods { get; set; }

        public decimal TotalPayMax { get; set; }

        public IList<ClientServiceVerificationLimitGroup> CategoriesLimits { get; set; } = new List<ClientServiceVerificationLimitGroup>();
    }
}
