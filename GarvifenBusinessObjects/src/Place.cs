using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects
{
    [DataContract(Name = "Place", Namespace = "")]
    public class Place : IComparable
    {
        public Place()
        {
        }
        
        /// <summary>
        /// PlaceID is the identity used by Equals and GetHashCode.
        /// </summary>
        public Place(string placeName, int placeType, decimal placeId, decimal? superPlaceId, int? regionCod)
        {
            this.PlaceID = placeId;
            this.SuperPlaceID = superPlaceId;
            this.PlaceName = placeName;
            this.PlaceType = placeType;
            this.RegionCod = regionCod;
        }

        public override string ToString()
        {
            return PlaceName;
        }

        /// <summary>
        /// Sorting is by PlaceName while equality is by PlaceID, so two equal places can compare as
        /// non-zero. A null PlaceName on this instance throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Place)
            {
                Place c = obj as Place;
                return this.PlaceName.CompareTo(c.PlaceName);
            }

            throw new System.ArgumentException("Object is not a Place");
        }

        public override int GetHashCode()
        {
            return PlaceID.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Place c = obj as Place;
            if (c == null)
            {
                return false;
            }

            return this.PlaceID == c.PlaceID;
        }

        /// <summary>
        /// XmlSerializer picks this up by naming convention and then skips SuperPlaceID when it is
        /// null. DataContractSerializer ignores this method.
        /// </summary>
        public bool ShouldSerializeSuperPlaceID()
        {
            return this.SuperPlaceID.HasValue;
        }

        [DataMember]
        [ObjectLogger(SearchKey = true)]
        public decimal PlaceID { get; set; }

        [DataMember]
        [XmlElement(IsNullable = true)]
        public decimal? SuperPlaceID { get; set; }

        [DataMember]
        public string PlaceName { get; set; }

        [DataMember]
        public int PlaceType { get; set; }

        [DataMember]
        public int? RegionCod { get; set; }

        [DataMember]
        public string Koatuu { get; set; }
    }
}
