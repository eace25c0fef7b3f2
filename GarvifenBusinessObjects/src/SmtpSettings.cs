using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Host, Username and Password are omitted when null. Port and Ssl are always written,
    /// including 0 and false.
    /// </summary>
    [DataContract(Name = "SmtpSettings", Namespace = "")]
    public class SmtpSettings
    {
        [DataMember(EmitDefaultValue = false)]
        public string Host { get; set; }

        [DataMember]
        public int Port { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Username { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Password { get; set; }

        [DataMember]
        public bool Ssl { get; set; }

        public SmtpSettings()
        {
        }
    }
}
