using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects.Event;
using Interfaces.DB;
using Interfaces.Event;

namespace Kiosk.Database
{
    /// <summary>
    /// The kiosk's event log (table kiosk_events).
    /// </summary>
    internal class EventManager : IDBEventManager
    {
        public void AddToEventLog(EventSource eventSource, EventCode eventCode, string binData = null)
        {
            Sql.Execute("INSERT INTO kiosk_events (event_source_id, event_id, time_occured, bin_data) VALUES (@source, @code, @time, @data)",
                        ("@source", (int)eventSource), ("@code", (int)eventCode), ("@time", DateTime.Now), ("@data", binData));
        }

        public EventLog GetLastEvent(EventSource eventSource, EventCode? eventCode = null) => throw new NotSupportedException();
        public void AddToEventLogSafe(EventSource eventSource, EventCode eventCode, string binData) => throw new NotSupportedException();
        public void AddToEventLogOnBackground(EventSource eventSource, EventCode eventCode, string binData) => throw new NotSupportedException();
        public List<EventLog> EventLogs => throw new NotSupportedException();
        public void MarkEventLogsAsSent(string eventLogIds) => throw new NotSupportedException();
        public void DeleteEventLogEntry(int eventLogId) => throw new NotSupportedException();
        public void DeleteEventLogEntry(DateTime dateTime) => throw new NotSupportedException();
        public void AddToEventLogAndForceSend(EventSource eventSource, EventCode eventCode, string binData) => throw new NotSupportedException();
    }
}
