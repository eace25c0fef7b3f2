using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{    
    /// <summary>
    /// The fields carry the DataMember attributes, so the XML names follow the field names.
    /// </summary>
    [DataContract(Name = "PaymentBatch", Namespace = "")]
    public class PaymentBatch : IComparable
    {        
        [DataMember]
        private long paymentBatchId;
        [DataMember]
        private bool isActive;
        [DataMember]
        private int finSystemId;

        /// <summary>
        /// There is no parameterless constructor, so the data contract serializer builds instances
        /// without running it; Payments then comes only from the data.
        /// </summary>
        public PaymentBatch(bool isActive, int finSystemId)
        {
            this.isActive = isActive;
            this.finSystemId = finSystemId;
            Payments = new List<Payment>();
        }

        [DataMember]
        public List<Payment> Payments { get; set; }

        public override string ToString()
        {
            return paymentBatchId.ToString();
        }

        /// <summary>
        /// Orders by batch id and throws for other types.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PaymentBatch)
            {
                var temp = obj as PaymentBatch;
                return paymentBatchId.CompareTo(temp.paymentBatchId);
            }
            else throw new ArgumentException("Object is not a Payment");
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var temp = obj as PaymentBatch;

            if (temp == null) return false;
            else return this.paymentBatchId == temp.paymentBatchId;
        }

        /// <summary>
        /// The long id is cast to int and truncated, so ids that differ by 2^32 share a hash, which
        /// equality still separates.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)PaymentBatchId;
        }

        public long PaymentBatchId
        {
            get { return paymentBatchId; }
            set { paymentBatchId = value; }
        }

        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }

        public int FinSystemId
        {
            get { return finSystemId; }
            set { finSystemId = value; }
        }
    }
}
