using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// One node of the device hierarchy. ParentTreeId is null at a root, and DeviceId is set only
    /// on nodes that stand for a device.
    /// </summary>
    [DataContract(Name = "DeviceTree", Namespace = "")]
    public class DeviceTree
    {
        public DeviceTree()
        {
        }
        public DeviceTree(decimal treeId, decimal? parentTreeId, string name, decimal typeId, decimal? deviceId)
        {
            TreeId = treeId;
            ParentTreeId = parentTreeId;
            Name = name;
            TypeId = typeId;
            DeviceId = deviceId;
        }
        
        [DataMember]
        public decimal TreeId { get; set; }
        [DataMember]
        public decimal? ParentTreeId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public decimal TypeId { get; set; }
        [DataMember]
        public decimal? DeviceId { get; set; }
        
        public override string ToString()
        {
            return Name;
        }

        #region IComparable Members

        /// <summary>
        /// Orders by TreeId; a non-DeviceTree argument throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is DeviceTree)
            {
                DeviceTree c = obj as DeviceTree;
                return TreeId.CompareTo(c.TreeId);
            }
            else
                throw new ArgumentException("Object is not a DeviceTree");
        }
        #endregion

        #region Support
        public override int GetHashCode()
        {
            // Hashes on TreeId only, matching Equals.
            return TreeId.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null)
            {
                return false;
            }

            //	!! It's downcasting.
            DeviceTree c = obj as DeviceTree;
            if ((object)c == null)
            {
                return false;
            }
            // Equality rests on TreeId only.
            return (TreeId == c.TreeId);
        }
        #endregion
    }
}
