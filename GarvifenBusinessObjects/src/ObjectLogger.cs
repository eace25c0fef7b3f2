using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Marks members for object logging; SearchKey flags a member used to look the logged object
    /// up.
    /// </summary>
    [DataContract(Name = "ObjectsLogger", Namespace = "")]
    [AttributeUsage(AttributeTargets.Property| AttributeTargets.Field | AttributeTargets.Parameter)]
    public class ObjectLogger : Attribute
    {
        [DataMember]
        public bool SearchKey { get; set; } // Lookup Key

        public ObjectLogger() { }

        public ObjectLogger(bool searchKey)
        {
            SearchKey = searchKey;
        }
    }
}
