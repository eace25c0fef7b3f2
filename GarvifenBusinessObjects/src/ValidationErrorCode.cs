namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Validation error codes start at 1000000, which keeps them clear of every Uids message id.
    /// The numbering is not sequential (10 comes before 13, after 12).
    /// </summary>
    public enum ValidationErrorCode
    {
        /// <summary>
        /// WrongOtp and OtpExpired cover the SMS code. The *Call members cover codes delivered by a
        /// call.
        /// </summary>
        WrongOtp = 1000005,
        OtpExpired = 1000006,
        WrongOtpCall = 1000011,
        OtpCallExpired = 1000012,
        OtpResendLimit = 1000010,
        OtpAttemptsLimit = 1000013,
        OtpCallLimit = 1000014
    }
}
