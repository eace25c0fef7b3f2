using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Encashmentors
{
    [DataContract(Name = "EncashmentorType", Namespace = "")]
    public class EncashmentorType : IComparable
    {
        [DataMember]
        public int? EncashmentorTypeId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DescText { get; set; }


        /// <summary>
        /// Name and DescText are used only for display and sorting. Equality depends on
        /// EncashmentorTypeId alone.
        /// </summary>
        public EncashmentorType(int? encashmentorTypeId, string name, string descText)
        {
            EncashmentorTypeId = encashmentorTypeId;
            Name = name;
            DescText = descText;
        }

        public EncashmentorType()
        {

        }

        public override string ToString()
        {
            return Name;
        }

        #region Implementation of IComparable

        /// <summary>
        /// Ordinal comparison by Name. Null Names sort first, and a non-EncashmentorType or null
        /// argument throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is EncashmentorType)
            {
                var type = obj as EncashmentorType;
                return String.Compare(Name, type.Name, StringComparison.Ordinal);
            }

            throw new ArgumentException("Object is not a EncashmentorType");
        }

        #endregion

        #region Overrides of Object

        /// <summary>
        /// Only EncashmentorTypeId is compared, so two types with null ids are equal. This is the
        /// same as an EncashmentorType built in EncashmentorData with only an id set. GetHashCode
        /// uses the same id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (!(obj is EncashmentorType p))
            {
                return false;
            }

            return (EncashmentorTypeId == p.EncashmentorTypeId) ;
        }

        public override int GetHashCode()
        {
            return EncashmentorTypeId.GetHashCode();
        }
        #endregion
    }
}
