using System;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Client
{
    /// <summary>
    /// Completes registration: profile data, consent and the received verification code.
    /// </summary>
    public class RegisterFinishRequest
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public bool? PersonalDataProcessingAgree { get; set; }
        public DateTime? PersonalDataProcessingAgreeDate { get; set; }
        /// <summary>
        /// The code that confirms the phone number given when registration started.
        /// </summary>
        public string VerificationCode { get; set; }
    }
}
