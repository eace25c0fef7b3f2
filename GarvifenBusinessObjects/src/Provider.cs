using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Identity comes from provName, not providerId. Two providers with the same name but different
    /// ids are equal.
    /// </summary>
    [DataContract(Name = "Provider", Namespace = "")]
    [Serializable()]
    public class Provider : IComparable
    {
        [DataMember]
        [ObjectLogger(SearchKey = true)]
        private decimal providerId;

        [DataMember(EmitDefaultValue = false)]
        private string provName;

        [DataMember(EmitDefaultValue = false)]
        private string provDescr;

        /// <summary>
        /// A false value is omitted from the output and reads back as false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private bool activated;

        public Provider()
        {
        }
        
        public Provider(decimal providerId, string provName, string provDescr, bool activated)
        {
            this.providerId = providerId;
            this.provName = provName;
            this.provDescr = provDescr;
            this.activated = activated;
        }

        public override string ToString()
        {
            return provName;
        }

        /// <summary>
        /// Throws NullReferenceException when this instance has a null name. A non-Provider
        /// argument throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Provider)
            {
                Provider c = obj as Provider;
                return provName.CompareTo(c.ProviderName);
            }

            throw new System.ArgumentException("Object is not a Provider");
        }

        /// <summary>
        /// Returns 0 for a null name, which is consistent with Equals treating two null names as
        /// equal.
        /// </summary>
        public override int GetHashCode()
        {
            return provName == null ? 0 : provName.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Provider c = obj as Provider;
            if (c == null)
            {
                return false;
            }

            return provName == c.ProviderName;
        }

        public decimal ProviderID
        {
            get
            {
                return providerId;
            }
            set
            {
                providerId = value;
            }
        }

        public string ProviderName
        {
            get
            {
                return provName;
            }
            set
            {
                provName = value;
            }
        }

        public string ProviderDescription
        {
            get
            {
                return provDescr;
            }
            set
            {
                provDescr = value;
            }
        }

        public bool Activated
        {
            get
            {
                return activated;
            }
            set
            {
                activated = value;
            }
        }
    }
}
