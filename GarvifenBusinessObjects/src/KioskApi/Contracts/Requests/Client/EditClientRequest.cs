using System;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Client
{
    /// <summary>
    /// Profile edit; null fields mean the client has given no value for them.
    /// </summary>
    public class EditClientRequest
    {
        public string Name { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// The consent flag and its date are sent together.
        /// </summary>
        public bool? PersonalDataProcessingAgree { get; set; }
        public DateTime? PersonalDataProcessingAgreeDate { get; set; }
    }
}
