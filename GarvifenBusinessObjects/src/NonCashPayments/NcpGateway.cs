using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Represents a provider for a payment service.
    /// </summary>
    [DataContract(Name = "NcpGateway", Namespace = "")]
    public class NcpGateway : IComparable
    {
        /// <summary>
        /// The gateway id is the identity used by CompareTo and Equals.
        /// </summary>
        [DataMember]
        public int NcpGatewayId { get; set; }

        [DataMember]
        public string NcpGatewayName { get; set; }

        /// <summary>
        /// The assembly and namespace are stored as strings. ToString returns AssemblyName.
        /// </summary>
        [DataMember]
        public string AssemblyName { get; set; }

        [DataMember]
        public string Namespace { get; set; }

        [DataMember]
        public string PathForPayments { get; set; }

        [DataMember]
        public string PathForGateway { get; set; }

        /// <summary>
        /// An inactive gateway keeps all its data, and IsActive is only a flag.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        #region ICloneable Members

        /// <summary>
        /// A shallow copy. The strings are shared, which is harmless because they cannot change.
        /// </summary>
        public NcpGateway Clone()
        {
            return MemberwiseClone() as NcpGateway;
        }

        #endregion

        #region IComparable Members

        public override string ToString()
        {
            return AssemblyName;
        }

        /// <summary>
        /// Orders by gateway id. Null or any other type throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is NcpGateway)
            {
                NcpGateway target = obj as NcpGateway;
                return NcpGatewayId.CompareTo(target.NcpGatewayId);
            }
            else
            {
                throw new ArgumentException("Object is not a GatewayDll");
            }
        }

        /// <summary>
        /// Two gateways are equal when their ids match, even if their names or paths differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            NcpGateway other = obj as NcpGateway;

            if (other == null)
                return false;

            return NcpGatewayId == other.NcpGatewayId;
        }

        public override int GetHashCode()
        {
            return NcpGatewayId.GetHashCode();
        }

        #endregion
    }
}
