using System.Runtime.Serialization;
using Garvifen.BusinessObjects.Media;

namespace Garvifen.BusinessObjects.Survey
{
    /// <summary>
    /// Информация об ответе
    /// </summary>
    [DataContract(Name = "SurveyAnswer", Namespace = "")]
    public class SurveyAnswer
    {
        /// <summary>
        /// Идентификатор ответа
        /// </summary>
        [DataMember]
        public int AnswerID { get; set; }

        /// <summary>
        /// Идентификатор вопроса
        /// </summary>
        [DataMember]
        public int QuestionID { get; set; }

        /// <summary>
        /// Текст ответа
        /// </summary>
        [DataMember]
        public string AnswerText { get; set; }

        /// <summary>
        /// Картинка в обычном режиме
        /// </summary>
        [DataMember]
        public Multimedia NormalImage { get; set; }

        /// <summary>
        /// Картинка в выделенном режиме
        /// </summary>
        [DataMember]
        public Multimedia PressedImage { get; set; }

        /// <summary>
        /// Порядок вывода
        /// </summary>
        [DataMember]
        public int? SortOrder { get; set; }

        /// <summary>
        /// Идентификатор следующего вопроса
        /// </summary>
        [DataMember]
        public int? NextQuestionId { get; set; }
    }
}
