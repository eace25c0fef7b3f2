namespace Garvifen.BusinessObjects.KioskApi
{
    /// <summary>
    /// UndefinedError is 0, so an unset status reads as an error rather than Ok. 2xx codes are auth
    /// results. 4xx and 500 follow the HTTP code numbers.
    /// </summary>
    public enum ApiStatusCode
    {
        UndefinedError = 0,

        Ok = 100,

        UserExists = 201,

        UserNotExists = 202,

        WrongPassword = 203,

        BadVerificationCode = 204,

        BadAuthenticationData = 205,

        OperationNotAllowed = 206,

        UserSessionNotFound = 207,

        UserVerificationIsRequired = 208,

        AuthenticationFailed = 401,

        InvalidKioskTime = 402,

        NotFound = 404,

        /// <summary>
        /// BadRequestData (400) is listed after NotFound (404). The numeric values, not the order
        /// of declaration, are what matter.
        /// </summary>
        BadRequestData = 400,

        InternalServerError = 500,

        /// <summary>
        /// Подобный плательщик есть в списке
        /// </summary>
        CheckFinmonByList = 600,

        /// <summary>
        /// Данные верификации не совпадают
        /// </summary>
        VerificationDataDoesNotMatch = 700
    }
}
