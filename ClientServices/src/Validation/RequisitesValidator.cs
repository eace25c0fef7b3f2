using System;
using System.Globalization;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.NonCashPayments;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.Validation;
using Interfaces.ClientService;
using Interfaces.DB;
using Interfaces.RequisitesValidation;
using log4net;
using Network.Extensions;
using Network.ServiceClients.Base;
using RestSharp;
using Utilities;

namespace ClientServices.Validation
{
    /// <summary>
    /// Checks a service's payment details before it is paid. A service without online validation
    /// passes as entered; one with it takes the answer the payment gateway gave the same request
    /// before (kept in the local database's request cache), else asks the kiosk API (route
    /// KioskApiUrls.Validate at the first KioskApi address of the address table) and keeps its
    /// answer. A passed check puts the variables of the answer into the service, and its
    /// pay_max_override becomes the service's PayMaxOverride.
    /// </summary>
    internal class RequisitesValidator : IRequisitesValidator
    {
        private static readonly ILog Logger = LogManager.GetLogger("RequisitesValidator");

        private IDBRequestCacheManager _requestCache;
        private IDBRequestCacheManager RequestCache => _requestCache ?? (_requestCache = DependencyManager.Resolve<IDBRequestCacheManager>());

        public event EventHandler ValidationStarted;
        public event EventHandler<ValidationEventArgs> ValidationCompleted;
        public event EventHandler<ValidationEventArgs> ValidationFailed;
        public event EventHandler<ValidationEventArgs> AdvertisementValidation;
        public event EventHandler<RequisiteValidationArgs> ValidationChanged;
        public event EventHandler<RequisiteValidationArgs> ValidationFinished;

        public bool ValidationInProgress => throw new NotSupportedException();
        public ValidationParam CurrentValidationData => throw new NotSupportedException();
        public bool NeedOnlineValidation => throw new NotSupportedException();
        public bool IsLastServiceValid { set { throw new NotSupportedException(); } }

        public OutValidateArgs Validate(IClientService var)
        {
            var service = var?.Service?.Service;
            if (service == null)
                return new OutValidateArgs { ValidateMessage = "Сервис не выбран" };

            if (!service.OnlineValidation)
                return new OutValidateArgs { ValidateResult = true };

            var request = new InValidateArgs(var.PayId, var.ServiceId, var.Properties, ValidationParam.DefaultRequestType, payMethodId: var.PaymentMethod)
            {
                PayAmount = var.UserMoneyInput
            };
            var cached = RequestCache?.GetCachedRequest(request);
            if (cached != null)
                return cached;

            try
            {
                var address = DependencyManager.Resolve<IDBServerAddressManager>().GetAddressesList(ServiceTypes.KioskApi).FirstOrDefault();
                if (address == null)
                    return Failed(var, "Адрес Kiosk API не найден в таблице адресов");

                var restRequest = new RestRequest(KioskApiUrls.Validate, Method.POST) { JsonSerializer = NewtonsoftJsonSerializer.Default };
                restRequest.AddJsonBody(request, false);
                var response = new RestClient(address.Uri).Execute(restRequest).DecryptResponse();
                if (!response.IsSuccessful)
                    return Failed(var, $"Kiosk API: {(int)response.StatusCode} {response.StatusDescription ?? response.ErrorMessage}");

                var result = NewtonsoftJsonSerializer.Default.Deserialize<OutValidateArgs>(response);
                if (result == null)
                    return Failed(var, "Kiosk API не дал ответа");
                RequestCache?.SaveCachedRequest(request, result);
                return result;
            }
            catch (Exception ex)
            {
                return Failed(var, ex.Message);
            }
        }

        private static OutValidateArgs Failed(IClientService var, string reason)
        {
            Logger.WarnFormat("Сервис #{0}: онлайн-проверка реквизитов не выполнена: {1}", var.ServiceId, reason);
            return new OutValidateArgs { ValidateMessage = reason };
        }

        public OutValidateArgs ValidateAndSetOverrideParams(IClientService var)
        {
            var result = Validate(var);
            if (!result.ValidateResult)
                return result;

            foreach (var variable in result.Vars)
                var[variable.Name, variable.VarType] = variable.Value;

            var payMaxOverride = result.Vars.FirstOrDefault(v => v.Name == ValidationDataKey.PayMaxOverride)?.Value;
            decimal payMax;
            if (payMaxOverride != null && decimal.TryParse(Convert.ToString(payMaxOverride, CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out payMax))
                var.PayMaxOverride = payMax;

            var.IsValid = true;
            return result;
        }

        public OutValidateArgs ValidateWithCheckFinmon(IClientService clientService) => throw new NotSupportedException();
        public void BeginValidate(ValidationParam validationParam = null) => throw new NotSupportedException();
        public void ValidationThreadProcess(ValidationParam validationParam) => throw new NotSupportedException();
        public void Abort() => throw new NotSupportedException();
        public void SetNewKioskLock(IClientService serviceVariable = null) => throw new NotSupportedException();
        public void CloseKioskLock(IClientService serviceVariable = null) => throw new NotSupportedException();
        public void CheckingNfcCardNumber(IClientService clientService = null) => throw new NotSupportedException();
        public void PhoneNumberVerificationRequest(Action<OutValidateArgs> success, Action<OutValidateArgs> failed, ValidationParam validationParam, IClientService service = null) => throw new NotSupportedException();
    }
}
