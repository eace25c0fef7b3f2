using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects
{
   [DataContract]
    public class ShortToken : IEquatable<ShortToken>
    {
        /// <summary>
        /// JSON names are "token" and ".expires"; the class has no DataMember, so the contract
        /// serializer writes neither property.
        /// </summary>
        [JsonProperty("token")]
        public Guid AccessToken { get; set; }

        [JsonProperty(".expires")]
        public DateTime ExpiresOn { get; set; }

        public bool Equals(ShortToken other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;
            return AccessToken.Equals(other.AccessToken) && ExpiresOn.Equals(other.ExpiresOn);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((ShortToken)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 before the XOR keeps swapped or matching parts from
                // cancelling out.
                return (AccessToken.GetHashCode() * 397) ^ ExpiresOn.GetHashCode();
            }
        }
    }

    /// <summary>
    /// Holds a plain password in memory; it has no serialization attributes.
    /// </summary>
    public class TokenRequest
    {
        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
