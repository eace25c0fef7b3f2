using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    [DataContract]
    public class KioskWorkingState
    {
        public KioskWorkingState() { }

        public KioskWorkingState(DateTime dateFrom, DateTime dateTo, bool kioskState, int kioskId)
        {
            WorkFrom = dateFrom;
            WorkTo = dateTo;
            State = kioskState;
            KioskId = kioskId;
        }

        [DataMember]
        public int KioskId { get; set; }

        [DataMember]
        public DateTime WorkFrom { get; set; }

        [DataMember]
        public DateTime WorkTo { get; set; }

        [DataMember]
        public bool State { get; set; }

        /// <summary>
        /// The "G" format gives the span in full, e.g. a 9.5 hour period gives
        /// "0:09:30:00.0000000"; it is negative if WorkTo is earlier than WorkFrom.
        /// </summary>
        public string Time { get { return string.Format("{0:G}", (WorkTo - WorkFrom)); } }

        public override string ToString()
        {
            return Time;
        }
    }
}
