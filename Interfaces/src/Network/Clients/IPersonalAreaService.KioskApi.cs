namespace Interfaces.Network.Clients
{
    using Garvifen.BusinessObjects.KioskApi;
    using Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Client;
    using Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientPayment;
    using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Client;
    using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPayment;
    using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPaymentTemplate;

    /// <summary>
    /// Client account operations on the kiosk API. Calls without a client argument, such as
    /// GetClient, GetPayments and the template list, carry no client identity in their parameters,
    /// so they act for whatever session the implementation keeps after Login.
    /// </summary>
    public partial interface IPersonalAreaService
    {
        /// <summary>
        /// The plain KioskApiResult carries only the outcome of the call; check it before moving to
        /// the next step.
        /// </summary>
        KioskApiResult Login(LoginRequest loginRequestModel);

        KioskApiResult Register(PhoneNumberRequest request);

        KioskApiResult ForgotPassword(PhoneNumberRequest request);

        KioskApiResult<ClientResponse> GetClient();

        /// <summary>
        /// Second step of registration, after Register has sent its request for the phone number.
        /// </summary>
        KioskApiResult RegisterFinish(RegisterFinishRequest registerFinishRequest);

        /// <summary>
        /// Second step of password recovery, after ForgotPassword for the same phone number.
        /// </summary>
        KioskApiResult ForgotPasswordFinish(ForgotPasswordFinishRequest forgotPasswordFinishRequest);

        KioskApiResult EditClient(EditClientRequest clientDataRequest);

        KioskApiResult ChangePassword(ChangePasswordRequest changePasswordRequest);

        KioskApiResult<PaidPaymentsResponse> GetPayments();

        KioskApiResult<PaidKoshikPaymentsResponse> GetKoshikPaidPayments();

        KioskApiResult<KoshikCodesResponse> GetKoshikPaymentCodes();

        KioskApiResult<PaymentStatusResponse> PaymentStatus(PaymentIdRequest request);

        KioskApiResult SavePaymentAsTemplate(PaymentIdRequest request);

        KioskApiResult<GetPaymentTemplateResponse> GetPaymentTemplate(PaymentTemplateIdRequest request);

        /// <summary>
        /// The meaning of the multiple flag is set by the implementation.
        /// </summary>
        KioskApiResult<GetAllPaymentTemplatesResponse> GetPaymentsTemplatesAll(bool multiple);

        KioskApiResult CreatePaymentTemplate(CreatePaymentTemplateRequest templatesRequest);

        KioskApiResult UpdatePaymentTemplate(UpdatePaymentTemplateRequest updateTemplateRequest);

        KioskApiResult DeletePaymentTemplate(PaymentTemplateIdRequest request);
    }
}
