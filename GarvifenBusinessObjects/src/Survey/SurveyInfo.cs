using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
    /// <summary>
    /// Информация об опросе
    /// </summary>
    [DataContract(Name = "SurveyInfo", Namespace = "")]
    public class SurveyInfo
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public SurveyInfo()
        {
            // Only the answers list gets a default. The question stays null, and
            // DataContractSerializer bypasses this constructor during deserialization.
            this.SurveyAnswers = new List<SurveyAnswer>();
        }

        /// <summary>
        /// Вопрос опроса
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public SurveyQuestion SurveyQuestion { get; set; }
        #region private поля
        /// <summary>
        /// Вопрос опроса
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private SurveyQuestion surveyQuestion;

        #region private поля syrveyAnswers
        /// <summary>
        /// Ответы на вопрос
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private List<SurveyAnswer> surveyAnswers;
        #endregion
        #endregion

        #region свойства
        #region свойство SurveyAnswers
        /// <summary>
        /// Ответы на вопрос
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public List<SurveyAnswer> SurveyAnswers
        {
            // The public property and the private field surveyAnswers are both data members over
            // the same storage, so the list can appear twice in the contract.
            get
            {
                return this.surveyAnswers;
            }
            set
            {
                this.surveyAnswers = value;
            }
        }
        #endregion
        #endregion
    }
}
