using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// A single system parameter value: only one of the typed fields is expected to be set.
    /// </summary>
    [DataContract(Name = "PaymentCounters", Namespace = "")]
    public class PaymentCounters
    {
        public PaymentCounters()
        {
        }

        /// <summary>
        /// All values are nullable, so a missing value stays distinct from 0, false or an empty
        /// string.
        /// </summary>
        public PaymentCounters(decimal? systemParamId, decimal? numberValue, DateTime? dateValue, string varcharValue, bool? boolValue)
        {
            SystemParamId = systemParamId;
            NumberValue = numberValue;
            DateValue = dateValue;
            VarcharValue = varcharValue;
            BoolValue = boolValue;
        }

        [DataMember]
        public decimal? SystemParamId { get; set; }
        [DataMember]
        public decimal? NumberValue { get; set; }
        [DataMember]
        public DateTime? DateValue { get; set; }
        [DataMember]
        public string VarcharValue { get; set; }
        [DataMember]
        public bool? BoolValue { get; set; }
    }
}
