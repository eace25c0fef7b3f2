using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Представляет объект, содержащий информацию, возвращаемую NcpGateway при подтверждении платежа.
    /// </summary>
    [DataContract(Name = "OutConfirmNcpArgs", Namespace = "")]
    public class OutConfirmNcpArgs
    {
        /// <summary>
        /// Результат выполнения.
        /// </summary>
        [DataMember]
        public bool Result { get; set; }

        /// <summary>
        /// Text that is meant to be shown to the client at the terminal.
        /// </summary>
        [DataMember]
        public string ClientDisplayMessage { get; set; }

        /// <summary>
        /// Nullable. Null means no confirmation error code was returned.
        /// </summary>
        [DataMember]
        public NcpConfirmError? NcpConfirmError { get; set; }

        /// <summary>
        /// Redirect and notification addresses returned by the gateway. They may be null.
        /// </summary>
        [DataMember]
        public string RedirectUrl { get; set; }

        [DataMember]
        public string NotificationUrl { get; set; }
    }
}
