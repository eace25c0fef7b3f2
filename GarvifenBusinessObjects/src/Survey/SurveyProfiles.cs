using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
    /// <summary>
    /// Информация о профиле опроса
    /// </summary>
    [DataContract(Name = "SurveyProfiles", Namespace = "")]
    public class SurveyProfiles
    {
        /// <summary>
        /// ID-профиля опроса
        /// </summary>
        [DataMember]
        public int SurveyProfileId { get; set; }

        /// <summary>
        /// ID-группового профиля
        /// </summary>
        [DataMember]
        public int UserGroupProfileId { get; set; }
        #region свойство IsOnlySurvey
        /// <summary>
        /// Признак отображения только опроса
        /// </summary>
        [DataMember]
        public bool? IsOnlySurvey { get; set; }
        #endregion
    }
}
