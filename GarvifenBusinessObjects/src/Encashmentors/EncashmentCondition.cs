using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Encashmentors
{
    /// <summary>
    /// Without [DataContract], the [DataMember] attributes here are ignored by
    /// DataContractSerializer, which then serializes the type by its public members. Nullable
    /// counts and sums are left unset when that condition does not apply.
    /// </summary>
    public class EncashmentCondition
    {
        [DataMember]
        public int ConditionId { get; set; }

        [DataMember]
        public int EncashmentorId { get; set; }

        [DataMember]
        public int StackerSize { get; set; }

        [DataMember]
        public int? StackersCount { get; set; }

        [DataMember]
        public int? CashCount { get; set; }

        [DataMember]
        public decimal? CashSum { get; set; }

        /// <summary>
        /// Arguments are taken in a different order from the properties, with stackersCount last.
        /// Positional callers must follow this signature.
        /// </summary>
        public EncashmentCondition(int conditionId, int encashmentorId, int stackerSize, int? cashCount, decimal? cashSum, int? stackersCount)
        {
            ConditionId = conditionId;
            EncashmentorId = encashmentorId;
            StackerSize = stackerSize;
            CashCount = cashCount;
            CashSum = cashSum;
            StackersCount = stackersCount;
        }

        public EncashmentCondition(){ }
    }
}
