using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Enums
{
    /// <summary>
    /// Serialized by name with an empty namespace. None (0) is also what an unset field
    /// deserializes to.
    /// </summary>
    [DataContract(Name = "KeyboardType", Namespace = "")]
    public enum KeyboardType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        AutoComplete = 1,

        [EnumMember]
        Date = 2,

        [EnumMember]
        Number = 3,

        [EnumMember]
        Phone = 4,

        [EnumMember]
        Text = 5,

        [EnumMember]
        Password = 6,

        [EnumMember]
        NumberWithSelect = 7
    }
}
