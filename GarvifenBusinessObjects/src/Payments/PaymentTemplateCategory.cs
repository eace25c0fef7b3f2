/*
 * Describes a payment template category that serializes through both DataContract and opt-in JSON.
 * Its ordering, equality and hashing all rest on Id alone, so two categories with the same Id but
 * different names count as equal and sort together.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Opt-in JSON under short names.
    /// </summary>
    [DataContract(Name = "PaymentTemplateCategory", Namespace = "")]
    [JsonObject(MemberSerialization.OptIn)]
    public class PaymentTemplateCategory : IComparable
    {
        /// <summary>
        /// Id is the only field compared, equated or hashed, so changing it while the object sits
        /// in a hash set or dictionary strands it under its old hash.
        /// </summary>
        [DataMember]
        [JsonProperty("i")]
        public int Id { get; set; }

        /// <summary>
        /// Carried by both serializers but plays no part in ordering or equality.
        /// </summary>
        [DataMember]
        [JsonProperty("li")]
        public int LocalizedId { get; set; }
        
        [DataMember]
        [JsonProperty("n")]
        public string Name { get; set; }

        public PaymentTemplateCategory() {}
        
        public PaymentTemplateCategory(int id, string name)
        {
            Id = id;
            Name = name;
        }

        /// <summary>
        /// Orders by Id; throws for other types.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PaymentTemplateCategory)
            {
                var temp = obj as PaymentTemplateCategory;
                // int.CompareTo returns only the sign, avoiding the overflow a subtraction like
                // int.MinValue - 1 would cause.
                return Id.CompareTo(temp.Id);
            }
            throw new ArgumentException("Object is not a PaymentTemplateCategory");
        }

        /// <summary>
        /// Equal when the ids match; GetHashCode uses the same id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var temp = obj as PaymentTemplateCategory;
            // A different type yields null here and counts as unequal rather than throwing, unlike
            // CompareTo.
            if (temp == null) return false;
            return Id == temp.Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
