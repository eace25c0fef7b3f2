/*
 * Holds one survey answer: question and answer ids, two string fields named as GUIDs, answer text,
 * the user id and creation time.
 */
using System;

namespace Garvifen.Common.BusinessObjects
{
    public class SurveyVoteData
    {
        public string SurveyAnswerGuid { get; set; }

        public int SurveyQuestionId { get; set; }

        public int SurveyAnswerId { get; set; }

        public string AnswerData { get; set; }

        public int UserId { get; set; }

        public string AnswerGuid { get; set; }
        
        public DateTime CreateDate { get; set; }
    }
}
