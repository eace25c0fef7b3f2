/*
 * Holds one outer commission setting as a data contract whose four private fields are serialized
 * directly, with public properties that only read and write those fields. Identity rests on
 * settingId alone: Equals, GetHashCode and CompareTo all read it, so a hash set keeps one entry
 * per id and a sorted list runs in id order. Copy gives a separate object that can be edited
 * without touching the original.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// One setting for outer commissions, identified and ordered by settingId. Type, name and sort
    /// order do not affect equality.
    /// </summary>
    [DataContract(Name = "ServiceOuterCommissionSettings", Namespace = "")]
    public class ServiceOuterCommissionSettings : IComparable
    {
        #region Data members

        /// <summary>
        /// Because Equals and GetHashCode read only this field, changing it on an object already
        /// held in a hash set or dictionary leaves that object unreachable there.
        /// </summary>
        [DataMember]
        private int settingId;

        [DataMember]
        private int settingType;

        [DataMember]
        private string settingName;

        [DataMember]
        private int settingSortOrder;

        #endregion

        /// <summary>
        /// The parameterless constructor leaves every field at its default: id, type and sort order
        /// are 0, and the name is null, so ToString then returns null.
        /// </summary>
        public ServiceOuterCommissionSettings()
        {
            
        }

        public ServiceOuterCommissionSettings(int settingId, int settingType, string settingName, int settingSortOrder)
        {
            this.settingId = settingId;
            this.settingType = settingType;
            this.settingName = settingName;
            this.settingSortOrder = settingSortOrder;
        }

        public override string ToString()
        {
            return this.SettingName;
        }

        #region IComparable Members

        /// <summary>
        /// Orders by id and not by SettingSortOrder. Any argument that is not this type, including
        /// null, throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is ServiceOuterCommissionSettings)
            {
                // The type test above has already passed, so x cannot be null here, and an
                // instance of a derived type passes as well.
                ServiceOuterCommissionSettings x = obj as ServiceOuterCommissionSettings;
                return settingId.CompareTo(x.settingId);
            }
            // A null argument fails the is test and so reaches this throw.
            throw new ArgumentException("Object is not a ServiceOuterCommissionSettings");
        }

        #endregion

        /// <summary>
        /// The hash comes from the id, as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            return settingId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ServiceOuterCommissionSettings item = obj as ServiceOuterCommissionSettings;
            if (item == null)
                return false;
            return this.settingId.Equals(item.settingId);
        }

        public int SettingId
        {
            get { return this.settingId; }
            set { this.settingId = value; }
        }

        public int SettingType
        {
            get { return this.settingType; }
            set { this.settingType = value; }
        }

        public string SettingName
        {
            get { return this.settingName; }
            set { this.settingName = value; }
        }

        public int SettingSortOrder
        {
            get { return this.settingSortOrder; }
            set { this.settingSortOrder = value; }
        }

        ///<summary>
        /// Create copy of object
        ///</summary>
        public ServiceOuterCommissionSettings Copy()
        {
            // The copy gets the two ints, the string and the sort order by value; a string cannot
            // be changed in place, so the two objects share nothing that can change.
            return this.MemberwiseClone() as ServiceOuterCommissionSettings;
        }
    }
}
