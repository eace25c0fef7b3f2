using System;

namespace Garvifen.BusinessObjects.Ad
{
    /// <summary>
    /// One recorded ad event at a kiosk.
    /// </summary>
    public class AdStat
    {
        public int AdId { get; set; }
        public AdPlace AdPlace { get; set; }
        public int AdDataId { get; set; }
        public int KioskId { get; set; }
        public AdActionType AdActionType { get; set; }

        public DateTime Date { get; set; }
    }
}
