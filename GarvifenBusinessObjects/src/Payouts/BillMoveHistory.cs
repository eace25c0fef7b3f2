using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payouts
{
    [DataContract(Name = "BillMoveHistory", Namespace = "")]
    public class BillMoveHistory
    {
        /// <summary>
        /// With EmitDefaultValue false, zero ids, counts and a default UpdatedAt are omitted and
        /// read back as defaults, so zero and absent cannot be told apart.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public long PayoutBillsMoveHistoryId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public long CassId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public decimal Denomination { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int Count { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public long? LastPartialEncashmentId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int MoveTypeId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime UpdatedAt { get; set; }
    }

    [DataContract(Name = "BillMoveHistoryDTO", Namespace = "")]
    public class BillMoveHistoryDTO
    {
        /// <summary>
        /// The list is always emitted, even when it is null.
        /// </summary>
        [DataMember]
        public List<BillMoveHistory> BillMoveHistory { get; set; }
    }
}
