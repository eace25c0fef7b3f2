using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.WatchDog
{
    /// <summary>
    /// The public backing fields are the data members, so their names are the wire names.
    /// </summary>
    [DataContract(Name = "WatchDogInfo", Namespace = "")]
    public class WatchDogInfo
    {
        [DataMember()]
        public String _watchDogVersion;
        public String WatchDogVersion { get { return _watchDogVersion; } set { _watchDogVersion = value; } }

        [DataMember()]
        public DateTime _lastUpdated;
        public DateTime LastUpdated { get { return _lastUpdated; } set { _lastUpdated = value; } }
    }
}
