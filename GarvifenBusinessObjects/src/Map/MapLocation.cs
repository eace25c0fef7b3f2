using System;

namespace Garvifen.BusinessObjects.Map
{
    /// <summary>
    /// Field-wise value type. Two locations are equal only if both coordinates and all three
    /// strings match exactly, which is case-sensitive, with null matching null.
    /// </summary>
    public struct MapLocation : IEquatable<MapLocation>
    {
        public bool Equals(MapLocation other)
        {
            // Latitude is compared with double.Equals, so NaN equals NaN here, unlike the ==
            // operator.
            return Latitude.Equals(other.Latitude) && Longitude.Equals(other.Longitude) && string.Equals(TownName, other.TownName) && string.Equals(Address, other.Address) && string.Equals(Note, other.Note);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = Latitude.GetHashCode();
                // 397 is an odd prime multiplier. Unchecked wraparound on overflow is intended and
                // cannot throw.
                hashCode = (hashCode * 397) ^ Longitude.GetHashCode();
                hashCode = (hashCode * 397) ^ (TownName != null ? TownName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Address != null ? Address.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Note != null ? Note.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(MapLocation left, MapLocation right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MapLocation left, MapLocation right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Chaining to this() zeroes every field and clears the auto-property backing fields, which
        /// a struct constructor must do before assigning properties. The three strings start as
        /// null.
        /// </summary>
        public MapLocation(double latitude, double longitude)
            : this()
        {
            Latitude = latitude;
            Longitude = longitude;
        }
        public double Latitude;
        public double Longitude;
        public string TownName { get; set; }

        public string Address { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// Goes through the ValueType comparison rather than Equals(MapLocation). The typed
        /// overload and the == and != operators use the explicit member comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
    }
}
