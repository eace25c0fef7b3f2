using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Kiosk
{
    /// <summary>
    /// Public fields are the data members, so their names are the wire names.
    /// </summary>
    [DataContract(Name = "KioskLosk", Namespace = "")]
    public class KioskLosk
    {
        [DataMember]
        public int kioskId;

        [DataMember]
        public int servId;

        [DataMember]
        public string kioskLockValue;

        [DataMember]
        public long kioskLockId;


        public KioskLosk() {}
        
        /// <summary>
        /// Parameter order differs from field order: the lock id comes first.
        /// </summary>
        public KioskLosk(
          long kioskLockId
        , int kioskId
        , int servId
        , string kioskLockValue
        )
        {
            this.kioskLockId = kioskLockId;
            this.kioskId = kioskId;
            this.servId = servId;
            this.kioskLockValue = kioskLockValue;
        }
    }
}
