using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// A single named parameter of a payment.
    /// </summary>
    [DataContract(Name = "PaymentParam", Namespace = "")]
    public class PaymentParam : IComparable {
        [DataMember]
        public long PayId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }

        public PaymentParam() { }

        public PaymentParam(long payId, string name, string value) {
            PayId = payId;
            Name = name;
            Value = value;
        }

        public override string ToString() {
            return Name;
        }

        /// <summary>
        /// Within one PayId, orders by name. Otherwise it orders by PayId.
        /// </summary>
        public int CompareTo(object obj) {
            if(obj is PaymentParam) {
                var temp = obj as PaymentParam;
                if (PayId.CompareTo(temp.PayId) == 0) {
                    return string.CompareOrdinal(Name, temp.Name);
                }
                else {
                    return PayId.CompareTo(temp.PayId);
                }
            }
            throw new ArgumentException("Object is not a PaymentParam");
        }

        /// <summary>
        /// Equal when PayId and Name match; GetHashCode is overridden to match.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) return false;
            var temp = obj as PaymentParam;

            return temp != null && this.PayId == temp.PayId && this.Name == temp.Name;
        }

        public override int GetHashCode() {
            return PayId.GetHashCode() ^ (Name == null ? 0 : Name.GetHashCode());
        }
    }
}
