using System.Collections.Generic;
using Interfaces.ClientService;
using Garvifen.BusinessObjects.KioskApi;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Verification;
using Garvifen.BusinessObjects.Payments;

namespace Interfaces
{
    /// <summary>
    /// Fetches verification limits, checks whether verification is allowed, applies the limits,
    /// then marks it passed.
    /// </summary>
    public interface IVerificationProcess
    {
        /// <summary>
        /// Проходит проверку индентификации
        /// </summary>
        bool VerificationForAnExistingPayment { get; }

        bool DontValidateAfterComplete { get; set; }

        /// <summary>
        /// The result is wrapped in KioskApiResult, which the response overloads below accept
        /// directly.
        /// </summary>
        KioskApiResult<VerificationCheckDataResult> GetLimits(IEnumerable<IClientService> clientServices);

        /// <summary>
        /// Each handler takes either the wrapped API result or the bare verification data.
        /// </summary>
        bool HandleIsVerificationAllowed(KioskApiResult<VerificationCheckDataResult> response);

        bool HandleIsVerificationAllowed(VerificationCheckDataResult verification);

        bool HandleSetVerificationLimits(KioskApiResult<VerificationCheckDataResult> response);

        bool HandleSetVerificationLimits(VerificationCheckDataResult verification);

        /// <summary>
        /// Records that verification succeeded.
        /// </summary>
        void Passed();
    }
}
