using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Identified by PayId through IIdentifier.
    /// </summary>
    [DataContract(Name = "PaymentNotification", Namespace = "")]
    public class PaymentNotification : IIdentifier<long> {       
        [DataMember]
        public long PayId { get; set; }
        [DataMember]                          
        public NotificationType NotifyBy { get; set; }
        [DataMember]                          
        public NotificationContentType ContentType { get; set; }
        [DataMember]                          
        public string Recipient { get; set; }
        [DataMember]
        public string Message { get; set; }
        /// <summary>
        /// A null batch id is left out of the serialized output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public long? BathchId { get; set; }

        public PaymentNotification() { }

        /// <summary>
        /// Message and ContentType stay at their defaults here.
        /// </summary>
        public PaymentNotification(long payId, NotificationType notifyBy, string recipient) {
            PayId = payId;
            NotifyBy = notifyBy;
            Recipient = recipient;
        }

        public long Id { get { return PayId; } }
    }
}
