using System.Collections.Generic;
using Garvifen.BusinessObjects.GenericPageProperties.Properties;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Verification
{
    /// <summary>
    /// Asks for live values of a verification form field, identified by its key.
    /// </summary>
    public class VerificationLiveFieldsRequest
    {
        public long? VerificationId { get; set; }
        public IEnumerable<Property> Properties { get; set; }
        /// <summary>
        /// Key names the field whose values are requested; Filter narrows the results.
        /// </summary>
        public string Key { get; set; }
        public string Filter { get; set; }
    }
}
