using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    [DataContract]
    public class KioskStatistics
    {
        /// <summary>
        /// Fields without DataMember, such as this id, the send flag and the last send date, stay
        /// local and are not serialized.
        /// </summary>
        public int KioskStatisticID{get;set;}
        [DataMember]
        public int StatisticTypeID{get;set;}
        [DataMember]
        public DateTime AccountingDate{get;set;}
        [DataMember]
        public int? StatisticObjectID{get;set;}
        [DataMember]
        public decimal StatisticValue{get;set;}
        [DataMember]
        public int StatisticCount{get;set;}
        public bool NeedToSend{get;set;}
        public DateTime? LastSendDate{get;set;}
    }
}
