using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    [DataContract]
    public class AutoExecProc
    {
        [DataMember]
        public decimal AutoExecProcId { get; set; }
        [DataMember]
        public String AutoExecProcName { get; set; }
        /// <summary>
        /// Null means no restart frequency is set; the unit depends on RestartFrequencyType.
        /// </summary>
        [DataMember]
        public decimal? NormalRestartFrequency { get; set; }
        [DataMember]
        public decimal? ErrorRestartFrequency { get; set; }
        [DataMember]
        public int AutoExecProcType { get; set; }
        [DataMember]
        public DateTime StartDate { get; set; }
        [DataMember]
        public DateTime? EndDate { get; set; }
        [DataMember]
        public int RestartFrequencyType { get; set; }
        [DataMember]
        public Boolean NeedDetailLog { get; set; }
    }
}
