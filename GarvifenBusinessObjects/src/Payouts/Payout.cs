using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payouts
{
    [DataContract(Name = "Payout", Namespace = "")]
    public class Payout : IComparable, IIdentifier<long>
    {
        public Payout()
        {
        }

        /// <summary>
        /// DispensedAmount, TimeSent, Cassette and PayoutBills are not set here and keep their
        /// defaults.
        /// </summary>
        public Payout(long payoutId, int serv_id, int statusCodeId, decimal payoutAmount, string properties, int ncpId, DateTime? timeClosed, DateTime timeOpened)
        {
            PayoutId = payoutId;
            ServiceId = serv_id;
            StatusCodeId = statusCodeId;
            PayoutAmount = payoutAmount;
            Properties = properties;
            NcpId = ncpId;
            TimeClosed = timeClosed;
            TimeOpened = timeOpened;
        }

        /// <summary>
        /// Id is the IIdentifier view of PayoutId.
        /// </summary>
        public long Id => PayoutId;

        [DataMember]
        public long PayoutId { get; set; }

        [DataMember]
        public int ServiceId { get; set; }

        [DataMember]
        public int StatusCodeId { get; set; }

        [DataMember]
        public decimal PayoutAmount { get; set; }

        [DataMember]
        public decimal DispensedAmount { get; set; }

        [DataMember]
        public string Properties { get; set; }

        [DataMember]
        public int NcpId { get; set; }

        [DataMember]
        public DateTime TimeOpened { get; set; }

        [DataMember]
        public DateTime? TimeClosed { get; set; }

        [DataMember]
        public DateTime? TimeSent { get; set; }

        [DataMember]
        public Cassette Cassette { get; set; }

        [DataMember]
        public List<PayoutBillInfo> PayoutBills { get; set; }

        public override string ToString()
        {
            return PayoutId.ToString();
        }

        public int CompareTo(object obj)
        {
            if (obj is Payout t)
            {
                return PayoutId.CompareTo(t.PayoutId);
            }

            throw new ArgumentException("Object is not a Payout");
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is Payout p))
            {
                return false;
            }

            return PayoutId == p.PayoutId;
        }

        public override int GetHashCode()
        {
            // The cast truncates to the low 32 bits; ids that differ only above that collide but
            // stay consistent with Equals.
            return (int)PayoutId;
        }
    }
}
