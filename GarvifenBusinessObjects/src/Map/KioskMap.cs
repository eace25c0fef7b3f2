using System.Collections.Generic;
using Newtonsoft.Json;
using Garvifen.BusinessObjects.Media;

namespace Garvifen.BusinessObjects.Map
{
    /// <summary>
    /// Информация о киоске для карты
    /// </summary>
    public class KioskMap
    {
        /// <summary>
        /// Координаты и адреса по карте
        /// </summary>
        public List<MapLocation> Locations { set; get; }

        /// <summary>
        /// Carries no serialization attributes, so Json.NET uses its defaults here. Locations and
        /// Image stay null until set.
        /// </summary>
        public Multimedia Image { set; get; }
    }
}
