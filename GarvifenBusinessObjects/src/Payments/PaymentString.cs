using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    [DataContract(Name = "PaymentString", Namespace = "")]
    public class PaymentString {
        [DataMember]
        public long PayId { get; set; }

        /// <summary>
        /// Not a DataMember; it is sent only through the derived AccountNum.
        /// </summary>
        public Dictionary<string, string> Props { get; set; }
        
        /// <summary>
        /// Builds "key=value;" per entry, escaping ';' and '=' in values; a null value throws. Keys
        /// are not escaped, and entry order follows the dictionary. Example: {a:"x;y"} gives
        /// "a=x%3By;".
        /// </summary>
        [DataMember]
        public string AccountNum {
            get {
                return Props.Aggregate(string.Empty, (current, de) => current + (de.Key + "=" + de.Value.Replace(";", "%3B").Replace("=", "%3D") + ";"));
            }
            private set {
                Props = new Dictionary<string, string>();
                foreach (var entry in (value ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
                    var i = entry.IndexOf('=');
                    if (i >= 0) Props[entry.Substring(0, i)] = entry.Substring(i + 1).Replace("%3D", "=").Replace("%3B", ";");
                }
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public decimal PayAmount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal GatewayCommAmount { get; set; }
        [DataMember]
        public string SubProviderId { get; set; }

        [DataMember]
        public string ChangeGuid { get; set; }

        public PaymentString() {
            Props = new Dictionary<string, string>();
        }

        [DataMember]
        public string OrderId { get; set; }
    }
}
