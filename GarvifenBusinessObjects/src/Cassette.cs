using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Garvifen.BusinessObjects.Payouts;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Singal cassette in kiosk.
    /// </summary>
    [DataContract(Name = "Cassette", Namespace = "")]
    public class Cassette : IIdentifier<long>
    {
        /// <summary>
        /// The data members are private fields, so renaming them changes the serialized names.
        /// </summary>
        [DataMember]
        private long cassId;
        [DataMember]
        private DateTime timeInstalled;
        [DataMember(EmitDefaultValue = false)]
        private DateTime? timeRemoved;
        // Capacity of cassette in unit of currency.
        [DataMember]
        private int capacity;
        [DataMember(EmitDefaultValue = false)]
        private int? removedBy;
        [DataMember(EmitDefaultValue = false)]
        private decimal? payoutBillsSum;

        /// <summary>
        /// The list and object members are not initialized by either constructor and stay null
        /// until set.
        /// </summary>
        [DataMember]
        public List<BillsInfo> BillsInfos { get; set; }

        [DataMember]
        public List<BillsInfo> PayoutBillsInfos { get; set; }

        [DataMember]
        public CassetteRefill CassetteRefill { get; set; }
        
        [DataMember]
        public bool? IsPartialEncashment { get; set; }

        [DataMember]
        public List<BillMoveHistory> BillMoveHistory { get; set; }

        public Cassette()
        {
        }

        /// <summary>
        /// The bill lists, CassetteRefill and PayoutBillsSum are left unset here.
        /// </summary>
        public Cassette(long cassId, DateTime timeInstalled, DateTime? timeRemoved, int capacity, int? removedBy)
        {
            this.cassId = cassId;
            this.timeInstalled = timeInstalled;
            this.timeRemoved = timeRemoved;
            this.capacity = capacity;
            this.removedBy = removedBy;
        }

        public override string ToString()
        {
            return cassId.ToString();
        }

        public long CassetteID
        {
            get
            {
                return cassId;
            }
            set
            {
                cassId = value;
            }
        }

        public DateTime TimeInstalled
        {
            get
            {
                return timeInstalled;
            }
            set
            {
                timeInstalled = value;
            }
        }

        public DateTime? TimeRemoved
        {
            get
            {
                return timeRemoved;
            }
            set
            {
                timeRemoved = value;
            }
        }

        public int Capacity
        {
            get
            {
                return capacity;
            }
            set
            {
                capacity = value;
            }
        }

        public int? RemovedBy
        {
            get
            {
                return removedBy;
            }
            set
            {
                removedBy = value;
            }
        }

        public decimal? PayoutBillsSum
        {
            get
            {
                return payoutBillsSum;
            }
            set
            {
                payoutBillsSum = value;
            }
        }
        
        // Amount of money currently stored in cassette.
        public decimal? Amount { get; set; }

        /// <summary>
        /// Satisfies IIdentifier&lt;long&gt; by exposing CassetteID.
        /// </summary>
        public long Id { get { return this.CassetteID; } }
    }
}
