using System.Collections.Generic;
using Garvifen.BusinessObjects.Verification;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Verification
{ 
    /// <summary>
    /// Sends the set of per-service verification entries for a user.
    /// </summary>
    public class UserVerificationRequest
    {
        public ICollection<UserServiceVerification> UserServiceVerifications { get; set; }
    }
}
