using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
    /// <summary>
    /// Информация о пользователе, профиля опроса
    /// </summary>
	[DataContract(Name = "SurveyUserProfile", Namespace = "")]
    public class SurveyUserProfile
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public SurveyUserProfile()
        {
        }

        /// <summary>
        /// Конструктор по определенным параметрам
        /// </summary>
        public SurveyUserProfile(int userGroupProfileId, string userGroupProfileName, bool isOnlySurvey)
            : this()
        {
            // This constructor always gives a non-null UserGroupProfileId. Only the parameterless
            // path leaves it null.
            this.UserGroupProfileId = userGroupProfileId;
            this.UserGroupProfileName = userGroupProfileName;
            // A non-nullable bool, unlike SurveyProfiles.IsOnlySurvey, so "not set" reads as false
            // here.
            this.IsOnlySurvey = isOnlySurvey;
        }
        /// <summary>
        /// Идентификатор профиля
        /// </summary>
        [DataMember]
        public int? UserGroupProfileId { get; set; }
        /// <summary>
        /// Наименование профиля
        /// </summary>
        [DataMember]
        public string UserGroupProfileName { get; set; }
        /// <summary>
        /// Отобразить только опрос
        /// </summary>
        [DataMember]
        public bool IsOnlySurvey { get; set; }
    }
}
