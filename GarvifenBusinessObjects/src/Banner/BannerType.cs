using System.Runtime.Serialization;


namespace Garvifen.BusinessObjects.Banner
{
    /// <summary>
    /// Starts at 1, so the default value 0 is not a member. Check for it before casting.
    /// </summary>
    [DataContract(Name = "BannerType", Namespace = "")]
    public enum BannerType
    {
        /// <summary>
        /// Экранный баннер
        /// </summary>
        [EnumMember]
        Service = 1,

        /// <summary>
        /// Баннер для второго монитора
        /// </summary>
        [EnumMember]
        SecondMonitor = 2
    }
}
