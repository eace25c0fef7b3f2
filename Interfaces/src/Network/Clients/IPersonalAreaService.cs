using Garvifen.BusinessObjects.Check;
using Garvifen.BusinessObjects.Client;
using Garvifen.BusinessObjects.Events;
using Garvifen.BusinessObjects.KioskUsers;
using Garvifen.BusinessObjects.PaymentInfo;
using Garvifen.BusinessObjects.Sms;
using Garvifen.BusinessObjects.Statistics;
using Garvifen.KioskApi.Common.Enums;

namespace Interfaces.Network.Clients
{
    /// <summary>
    /// Server calls for personal accounts; several return nullable or result codes instead of
    /// throwing.
    /// </summary>
    public partial interface IPersonalAreaService
    {
        /// <summary>
        /// Returns up to documentCount receipts for the phone number.
        /// </summary>
        ClientCheck[] GetLastClientChecks(int documentCount, string phoneNumber);
        PersonalAreaSettings GetPersonalAreaSettings();
        bool SetRegistrationEnabled(bool registrationEnabled);
        /// <summary>
        /// avansoBalance may be null.
        /// </summary>
        bool InsertOrUpdatePersonalAreaPayments(PersonalAreaPaymentDataR[] personalAreaPayments, long? avansoBalance);
        /// <summary>
        /// Returns null when no status is returned.
        /// </summary>
        AuthorizationStatus? Autorization(string login, string password);
        AuthorizationStatus? RegistrationConfirm(KioskUserData user, string loginPassword, string emailPassword);
        ResultCodes SendPasswordOnMail(string login);
        AuthorizationStatus? RestorePasswordConfirm(string login, string password);
        ResetPasswordResult ResetPassword(string login);
        KioskUserData GetUserData(string login, string password);
        /// <summary>
        /// The result code is returned through resultCode.
        /// </summary>
        ConfirmTypes RegisterUser(KioskRegisterData kioskRegisterData, out ResultCodes resultCode);
        /// <summary>
        /// With no monthesAmount, no month limit is passed.
        /// </summary>
        ClientStatisticsData[] GetClientStatistic(int? monthesAmount, bool makeDistinct);
        /// <summary>
        /// Sends the PDF as a byte array.
        /// </summary>
        bool SendPdfCheckToEmail(string email, byte[] pdfBytes);
        /// <summary>
        /// Sends the events asynchronously.
        /// </summary>
        void RegisterEventsAsync(EventData[] events);
        bool SendSms(SmsElementData sms);
        bool CheckEmailDomain(string emailAddress);
        ClientEventsInfo GetClientEvents();

    }

}
