using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.СustomerRatings
{
    /// <summary>
    /// Wire form of a rating configuration; it holds the same data as TerminalEvaluationConfig
    /// without the local counters.
    /// </summary>
    [DataContract(Name = "EvaluationConfig", Namespace = "")]
    public class EvaluationConfig
    {
        [DataMember]
        public int RatingType { get; set; }

        [DataMember]
        public int? RatingSubType { get; set; }

        /// <summary>
        /// Number of clients to skip after a survey was filled in before showing it again.
        /// </summary>
        [DataMember]
        public int IntervalBetweenClients { get; set; }

        [DataMember]
        public int? IntervalByDays { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public EvaluationSettings ConfigData { get; set; }
    }

    [DataContract(Name = "EvaluationSettings", Namespace = "")]
    public class EvaluationSettings
    {
        [DataMember]
        public int? QuestionUid { get; set; }

        /// <summary>
        /// Used together with QuestionUid; see HasValidConfigData for the rule that links them.
        /// </summary>
        [DataMember]
        public string QuestionUidDefaultValue { get; set; }

        [DataMember]
        public List<AnswerOptions> AnswerOptions { get; set; }
    }

    [DataContract(Name = "AnswerOptions", Namespace = "")]
    public class AnswerOptions
    {
        [DataMember]
        public int AnswerOptionsId { get; set; }

        [DataMember]
        public int? AnswerOptionsUid { get; set; }

        [DataMember]
        public string AnswerOptionsUidDefaultValue { get; set; }

        [DataMember]
        public string PayloadData { get; set; }
    }

}
