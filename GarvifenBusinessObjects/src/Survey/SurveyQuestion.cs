using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
    /// <summary>
    /// Информация о вопросе
    /// </summary>
    [DataContract(Name = "SurveyQuestion", Namespace = "")]
    public class SurveyQuestion
    {
        /// <summary>
        /// Идентификатор вопроса
        /// </summary>
        [DataMember]
        public int QuestionId { get; set; }

        /// <summary>
        /// Наименование вопроса
        /// </summary>
        [DataMember]
        public string QuestionText { get; set; }

        /// <summary>
        /// Форма ответа
        /// </summary>
        [DataMember]
        public AnswerTypeEnum LayoutType { get; set; }
        #region свойство LayoutMethod
        /// <summary>
        /// Представление ответа
        /// </summary>
        [DataMember]
        public AnswerMethodEnum LayoutMethod { get; set; }
        #endregion
        #region свойство Answers
        /// <summary>
        /// Ответы
        /// </summary>
        [DataMember]
        public List<SurveyAnswer> Answers { get; set; }
        #endregion
        #region методы
        #region метод ToString
        /// <summary>
        /// возвращает поля объекта
        /// </summary>
        /// <returns>Строка с полями объекта</returns>
        public override string ToString()
        {
            // Produces, for example, "Вопрос № 5, Текст:Как дела?". Answers may be null, since
            // nothing initializes it.
            return string.Format("Вопрос № {0}, Текст:{1}", this.QuestionId, this.QuestionText);
        }
        #endregion
        #endregion
    }
}
