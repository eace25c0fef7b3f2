/*
 * Pairs a nullable id with a name, serialized through the private fields marked DataMember rather
 * than through the public properties. Equality and hashing use the id alone.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects
{
    [DataContract(Name = "FinSystems", Namespace = "")]
    public class FinSystems
    {
        [DataMember]
        private int? _finSystemId = null;

        [DataMember]
        private string  _finSystemName = null;



        public FinSystems()
        {
            
        }

        public FinSystems(int? finSystemId, string finSystemName) : this()
        {
            _finSystemId = finSystemId;
            _finSystemName = finSystemName;
        }

        public override string ToString()
        {
            return _finSystemName;
        }

        /// <summary>
        /// Two instances with the same id are equal whatever their names, and two with null ids are
        /// equal too.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            FinSystems p = obj as FinSystems;
            if ((object)p == null)
            {
                return false;
            }
            // Return true if the fields match:
            return _finSystemId == p._finSystemId;
        }

        /// <summary>
        /// Matches Equals by hashing the id only, and a null id hashes to 0. Changing FinSystemId
        /// while the object is a dictionary key or set member breaks lookups.
        /// </summary>
        public override int GetHashCode()
        {
            return _finSystemId.GetHashCode();
        }

        public int? FinSystemId
        {
            get { return _finSystemId;}
            set { _finSystemId = value; }
        }

        public string FinSystemName
        {
            get { return _finSystemName; }
            set { _finSystemName = value; }
        }

    }
}
