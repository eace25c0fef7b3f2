using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{    
    /// <summary>
    /// Equality and hash use the id, but sorting uses the name, so two equal methods may sort apart
    /// and two with the same name compare as 0.
    /// </summary>
    [DataContract(Name = "PayMethod", Namespace = "")]
    public class PayMethod : IComparable
    {
        [DataMember]
        public int PayMethodId { get; set; }
        [DataMember]
        public string PayMethodName { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        
        public PayMethod() { }

        public PayMethod(int payMethodId, string payMethodName)
        {
            PayMethodId = payMethodId;
            PayMethodName = payMethodName;
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var temp = obj as PayMethod;
            if (temp == null) return false;
            return PayMethodId == temp.PayMethodId;
        }

        public override int GetHashCode()
        {
            return PayMethodId;
        }

        public int CompareTo(object obj)
        {
            if (obj is PayMethod)
            {
                var temp = obj as PayMethod;
                // Ordinal comparison, case-sensitive and culture-independent; a null name sorts
                // first.
                return string.Compare(PayMethodName, temp.PayMethodName, StringComparison.Ordinal);
            }
            throw new ArgumentException("Object is not a PayMethod");
        }

        public override string ToString()
        {
            return PayMethodName;
        }
    }
}
