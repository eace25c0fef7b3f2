using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
    /// <summary>
    /// Информация о вопросов профиля
    /// </summary>
    [DataContract(Name = "SurveyProfileQuestion", Namespace = "")]
    public class SurveyProfileQuestion
    {
        /// <summary>
        /// ID-профиля опроса
        /// </summary>
        [DataMember]
        public int SurveyProfileId { get; set; }

        /// <summary>
        /// ID-вопроса опроса
        /// </summary>
        [DataMember]
        public int SurveyQuestionId { get; set; }
    }
}
