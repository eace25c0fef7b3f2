using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// No DataContract attribute here, so the DataMember attributes apply only when a contract is
    /// set elsewhere. Identity, ordering and hashing all rest on PayId alone.
    /// </summary>
    public class GatewayPayment    {
        [DataMember]
        public long PayId { get; set; }
        [DataMember]
        public int ServiceId { get; set; }
        [DataMember]
        public int GatewayId { get; set; }
        [DataMember]
        public int FinSystemId { get; set; }
        [DataMember]
        public int KioskId { get; set; }   
        /// <summary>
        /// EmitDefaultValue false drops null strings and zero amounts from output, so a reader
        /// cannot tell a zero amount from an absent one.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string AccountNum { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal CashAmount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal PayAmount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal ClientCommAmount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal DealerCommAmount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal? PayMin { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal? PayMax { get; set; }
        [DataMember]
        public int StatusCode { get; set; }           
        [DataMember]
        public DateTime? OpenTimeUtc { get; set; }
        [DataMember]
        public DateTime? ProcessingStart { get; set; }
        [DataMember]
        public string KioskIdAdd { get; set; }   
        [DataMember]
        public int PaymentMethod { get; set; }
        [DataMember]
        public int? NcpId { get; set; }
        [DataMember]
        public decimal DealerId { get; set; }

        [DataMember]
        public bool PersonalAccountUpdated { get; set; }

        [DataMember]
        public long GatewayDllId { get; set; }

        [DataMember]
        public bool IsFraud { get; set; }    


        public override string ToString()
        {
            return PayId.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The class does not declare IComparable, so this is called directly only. Throws for
        /// anything other than a GatewayPayment.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is GatewayPayment)
            {
                var temp = obj as GatewayPayment;
                return this.PayId.CompareTo(temp.PayId);
            }
            else throw new ArgumentException("Object is not a Payment");
        }

        public override int GetHashCode()
        {
            return PayId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var temp = obj as GatewayPayment;

            if (temp == null) return false;
            else return this.PayId == temp.PayId;
        }

        /// <summary>
        /// Parsed again on every read; changes to the returned dictionary are not kept.
        /// </summary>
        public Dictionary<string, string> Props { get { return StringToDictionary(AccountNum); } }

        /// <summary>
        /// Entries split by ';' and then by '='. Entries without exactly one '=' are dropped, a
        /// later duplicate key overwrites an earlier one, and null or empty input gives an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, string> StringToDictionary(string str) {
            var result = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(str)) {
                var pair = str.Split(';');//split params
                foreach (var s in pair) {
                    if (!string.IsNullOrEmpty(s)) {
                        var keyValue = s.Split('=');//split key/value
                        // Undoes the escaping of ';' and '=' in values. Example: "a=x%3By" gives a
                        // -> "x;y". "%24" is turned into '&'.
                        if (keyValue.Length == 2) result[keyValue[0]] = keyValue[1].Replace("%3B", ";").Replace("%3D", "=").Replace("%24", "&");
                    }
                }
            }
            return result;
        }
    }
}
