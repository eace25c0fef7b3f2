using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Banner
{
    /// <summary>
    /// Serialized by name with an empty namespace. ForAll is 0, so an unset mode shows the banner
    /// everywhere.
    /// </summary>
    [DataContract(Name = "BannerShowMode", Namespace = "")]
    public enum BannerShowMode
    {
        [EnumMember]
        ForAll = 0,

        [EnumMember]
        ForServiceOnly = 1
    }
}
