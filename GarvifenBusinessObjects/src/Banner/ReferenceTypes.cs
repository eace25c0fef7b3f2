using System.Runtime.Serialization;


namespace Garvifen.BusinessObjects.Banner
{
    /// <summary>
    /// Values 1–4 are sent by name. Add new members at the end to keep existing numbers.
    /// </summary>
    [DataContract(Name = "ReferenceTypes", Namespace = "")]
    public enum ReferenceTypes
    {
        [EnumMember]
        ReferenceToService = 1,

        [EnumMember]
        ReferenceToServiceGroup = 2,

        [EnumMember]
        ReferenceToSecondMonitor = 3,

        [EnumMember]
        ReferenceToGroup = 4
    }
}
