using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    [DataContract]
    public class ModemTrafficInfo
    {
        [DataMember]
        public String StatisticCallingMethodName { get; set; }
        [DataMember]
        public decimal StatisticValue { get; set; }
        [DataMember]
        public int StatisticCount { get; set; }   

        /// <summary>
        /// Not an IComparable implementation, so sorts do not call it; a null name throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is ModemTrafficInfo)
            {
                ModemTrafficInfo tmpObj = obj as ModemTrafficInfo;
                return this.StatisticCallingMethodName.CompareTo(tmpObj.StatisticCallingMethodName);
            }
            else
                throw new ArgumentException("Object is not a ModemTrafficInfo");
        }

        public override string ToString()
        {
            return StatisticCallingMethodName;
        }


        public override int GetHashCode()
        {
            // Equality uses the name, so the hash is taken from the name as well.
            return StatisticCallingMethodName == null ? 0 : StatisticCallingMethodName.GetHashCode();
        }
        public bool Equals(ModemTrafficInfo other)
        {
            return this.StatisticCallingMethodName.Equals(other.StatisticCallingMethodName);
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                // Comparing against null returns false through object equality.
                return base.Equals(obj);
            }

            if (!(obj is ModemTrafficInfo))
            {
                // Any other type throws instead of returning false.
                throw new InvalidCastException("The 'obj' argument is not a ModemTrafficInfo object.");
            }
            else
            {
                return Equals(obj as ModemTrafficInfo);
            }
        }
    }
}
