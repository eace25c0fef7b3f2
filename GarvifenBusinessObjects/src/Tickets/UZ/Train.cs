using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.UZ
{
    /// <summary>
    /// Класс с информацией о поезде
    /// </summary>
    [DataContract(Name = "Train", Namespace = "")]
    [JsonObject(MemberSerialization.OptIn)]
    public struct Train
    {
        /// <summary>
        /// Номер поезда
        /// </summary>
        [DataMember(EmitDefaultValue = false), JsonProperty("n")]
        public string Name { get; set; }

        /// <summary>
        /// Станция отправления
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [JsonProperty("ds")]
        public string DepartureStation { get; set; }

        /// <summary>
        /// Станция прибытия
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [JsonProperty("as")]
        public string ArrivalStation { get; set; }

        /// <summary>
        /// Дата и время отправления
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [JsonProperty("dd")]
        public DateTime DepartureDate { get; set; }

        /// <summary>
        /// Дата и время прибытия
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [JsonProperty("ad")]
        public DateTime ArrivalDate { get; set; }

        /// <summary>
        /// Время в пути в минутах
        /// </summary>
        [DataMember(EmitDefaultValue = false), JsonProperty("t")]
        public int TravelTime { get; set; }

        /// <summary>
        /// Время в пути
        /// </summary>
        public TimeSpan TravelTimeTS { get {return TimeSpan.FromMinutes(TravelTime); }}

        #region Overriden methods and operators

        /// <summary>
        /// Two trains are equal when all six serialized fields match. TravelTimeTS is derived from
        /// TravelTime, so it takes no part in the comparison.
        /// </summary>
        public bool Equals(Train other)
        {
            return string.Equals(Name, other.Name) && string.Equals(DepartureStation, other.DepartureStation) && string.Equals(ArrivalStation, other.ArrivalStation) && DepartureDate.Equals(other.DepartureDate) && ArrivalDate.Equals(other.ArrivalDate) && TravelTime == other.TravelTime;
        }

        /// <summary>
        /// A boxed Train compares by value. Any other type, or null, compares as not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is Train && Equals((Train) obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap on overflow instead of throwing.
            unchecked
            {
                // A null string adds 0 to the hash. This keeps the hash consistent with
                // string.Equals, which treats two nulls as equal.
                int hashCode = (Name != null ? Name.GetHashCode() : 0);
                // Multiplying by 397 before each XOR mixes in the field order. Without it,
                // swapping the departure and arrival stations would give the same hash.
                hashCode = (hashCode * 397) ^ (DepartureStation != null ? DepartureStation.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ArrivalStation != null ? ArrivalStation.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ DepartureDate.GetHashCode();
                hashCode = (hashCode * 397) ^ ArrivalDate.GetHashCode();
                // Equals and GetHashCode cover the same fields. Both must change together.
                hashCode = (hashCode * 397) ^ TravelTime;
                return hashCode;
            }
        }

        /// <summary>
        /// Train is a struct, so == compares values, never references.
        /// </summary>
        public static bool operator ==(Train c1, Train c2)
        {
            return c1.Equals(c2);
        }

        public static bool operator !=(Train c1, Train c2)
        {
            return !(c1 == c2);
        }
        #endregion
    }
}
