using System.Collections.Generic;
using Garvifen.BusinessObjects.GenericPageProperties.Properties;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Verification
{
    /// <summary>
    /// Sends the filled form fields so they can be checked against a verification.
    /// </summary>
    public class VerificationValidateFieldsRequest
    { 
        public long? VerificationId { get; set; }
        public IEnumerable<Property> Properties { get; set; }
    }
}
