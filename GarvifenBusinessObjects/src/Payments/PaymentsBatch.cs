using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// An empty Namespace keeps the XML element names free of any namespace.
    /// </summary>
    [DataContract(Name = "PaymentsBatch", Namespace = "")]
    public class PaymentsBatch {
        [DataMember]
        public bool NeedEnterEmail { get; set; }
        [DataMember]
        public List<Payment> Payments { get; set; }
        /// <summary>
        /// Nullable, so "no last id" stays distinct from zero.
        /// </summary>
        [DataMember]
        public long? LastMainPayId { get; set; }
    }
}
