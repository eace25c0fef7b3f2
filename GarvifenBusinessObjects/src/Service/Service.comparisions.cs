using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Name and value requisite shown for a service. Priority does not take part in equality or
    /// hashing, so two requisites that differ only in priority count as equal.
    /// </summary>
    [DataContract(Name = "ServiceDisplayRequisite", Namespace = "")]
    public class ServiceDisplayRequisite: IEquatable<ServiceDisplayRequisite>
    {
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Value { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool IsUid { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? Priority { get; set; }

        public bool Equals(ServiceDisplayRequisite other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Name, other.Name) && string.Equals(Value, other.Value) && IsUid.Equals(other.IsUid);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // An exact type match is required, so a subclass instance never equals a base
            // instance.
            if (obj.GetType() != this.GetType()) return false;
            return this.Equals((ServiceDisplayRequisite)obj);
        }

        public override int GetHashCode()
        {
            // Overflow while mixing the hash is allowed to wrap instead of throwing. A null Name
            // or Value contributes 0.
            unchecked
            {
                int hashCode = (this.Name != null ? this.Name.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (this.Value != null ? this.Value.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (this.IsUid.GetHashCode());
                return hashCode;
            }
        }

        /// <summary>
        /// Object.Equals handles nulls, so comparing two null references gives true without a
        /// NullReferenceException.
        /// </summary>
        public static bool operator ==(ServiceDisplayRequisite left, ServiceDisplayRequisite right)
        {
            return Object.Equals(left, right);
        }

        public static bool operator !=(ServiceDisplayRequisite left, ServiceDisplayRequisite right)
        {
            return !Object.Equals(left, right);
        }

        public override string ToString()
        {
            return string.Format("{0}-{1} (uid={2})", Name, Value, IsUid);
        }
    }
}
