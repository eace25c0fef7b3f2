using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Event
{
    /// <summary>
    /// Event record; fields carry the contract.
    /// </summary>
    [DataContract(Name = "EventLog", Namespace = "")]
    public class EventLog
    {

        public EventLog()
        { }

        public EventLog(Int32 eventLogId, Int32 eventId, Int32 eventSourceId, DateTime timeOccured, String binData)
        {
            this.eventLogId = eventLogId;
            this.eventId = eventId;
            this.eventSourceId = eventSourceId;
            this.timeOccured = timeOccured;
            this.binData = binData;
        }

        [DataMember()]
        private Int32 eventLogId;
        public Int32 EventLogID { get { return eventLogId; } set { eventLogId = value; } }

        [DataMember()]
        private Int32 eventId;
        public Int32 EventID { get { return eventId; } set { eventId = value; } }

        [DataMember()]
        private Int32 eventSourceId;
        public Int32 EventSourceID { get { return eventSourceId; } set { eventSourceId = value; } }

        [DataMember()]
        private DateTime timeOccured;
        public DateTime TimeOccured { get { return timeOccured; } set { timeOccured = value; } }

        /// <summary>
        /// Omitted when null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private String binData;
        public String BinData { get { return binData; } set { binData = value; } }
    }
}
