using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
    /// <summary>
    /// Информация о прфиле киоска
    /// </summary>
    [DataContract(Name = "SurveyKioskProfile", Namespace = "")]
    public class SurveyKioskProfile
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public SurveyKioskProfile()
        {
        }

        /// <summary>
        /// Конструктор по определенным параметрам
        /// </summary>
        public SurveyKioskProfile(int surveyKioskProfileId, string profileName, string kioskTmp)
            : this()
        {
            // Kiosks is not set here and remains null until assigned.
            this.SurveyKioskProfileId = surveyKioskProfileId;
            this.ProfileName = profileName;
            // KioskTmp is a string flag, "0" for a new kiosk and "1" for an added one, so compare
            // it as text.
            this.KioskTmp = kioskTmp;
        }
        #region свойства

        #region свойство SurveyKioskProfileId
        /// <summary>
        /// Идентификатор профиля киоска
        /// </summary>
        [DataMember]
        public int? SurveyKioskProfileId { get; set; }
        #endregion
        
        #region свойство ProfileName
        /// <summary>
        /// Наименование профиля
        /// </summary>
        [DataMember]
        public string ProfileName { get; set; }
        #endregion
        
        /// <summary>
        /// Массив идентификторов киосков
        /// </summary>
        [DataMember]
        public string[] Kiosks { get; set; }
        
        #region свойство KioskTmp
        /// <summary>
        /// Индикатор режима добавления для киоска. 0 - новый киоск. 1 - добавленный киоск.
        /// </summary>
        [DataMember]
        public string KioskTmp { get; set; }
        #endregion
        #endregion
    }
}
