using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Kiosk
{
    /// <summary>
    /// Equality and ordering both use ImportanceID only; Name, Color and Default are ignored.
    /// </summary>
    [DataContract(Name = "KioskImportance", Namespace = "")]
    public class KioskImportance : IComparable
    {
        public KioskImportance(){}
        
        public KioskImportance(
          int id
        , string name
        , string color
        , bool? isDefault
        )
        {
            ImportanceID = id;
            Name = name;
            Color = color;
            Default = isDefault;
        }


        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Anything that is not a KioskImportance, null included, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is KioskImportance)
            {
                KioskImportance k_obj = obj as KioskImportance;
                return this.ImportanceID.CompareTo(k_obj.ImportanceID);
            }
            throw new ArgumentException("Object is not a KioskImportance");
        }


        /// <summary>
        /// GetHashCode uses ImportanceID too, so hashed collections treat equal-id instances as
        /// the same key.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            KioskImportance c = obj as KioskImportance;
            if (c == null)
                return false;
            return ImportanceID == c.ImportanceID;
        }

        public override int GetHashCode()
        {
            return ImportanceID.GetHashCode();
        }

        [DataMember]
        public int ImportanceID { get; set; }
        
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Color { get; set; }

        /// <summary>
        /// Nullable, so "not set" is kept apart from false.
        /// </summary>
        [DataMember]
        public bool? Default { get; set; }

    }
}
