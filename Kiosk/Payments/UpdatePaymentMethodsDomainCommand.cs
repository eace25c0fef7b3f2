using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;
using Garvifen.Dispatcher.Domain.Features;
using Interfaces.DB;
using log4net;
using Network.Extensions;
using Network.ServiceClients.Base;
using RestSharp;
using Utilities;

namespace Kiosk.Payments
{
    /// <summary>
    /// Downloads the payment method types from the kiosk API and stores them in place of the old ones.
    /// </summary>
    internal class UpdatePaymentMethodsDomainCommand : IUpdatePaymentMethodsDomainCommand
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(UpdatePaymentMethodsDomainCommand));

        public DomainCommandResult<int> Execute(string hardwareSerial)
        {
            var address = DependencyManager.Resolve<IDBServerAddressManager>().GetAddressesList(ServiceTypes.KioskApi).FirstOrDefault();
            if (address == null)
                return new DomainCommandResult<int>(false, message: "Адресу Kiosk API не знайдено в таблиці адрес");

            var request = new RestRequest(KioskApiUrls.PaymentMethodTypes, Method.GET);
            if (!string.IsNullOrEmpty(hardwareSerial))
                request.AddQueryParameter("hardwareSerial", hardwareSerial);
            var response = new RestClient(address.Uri).Execute(request).DecryptResponse();
            if (!response.IsSuccessful)
            {
                Logger.WarnFormat("Kiosk API {0}: {1} {2}", response.ResponseUri, (int)response.StatusCode, response.ErrorMessage);
                return new DomainCommandResult<int>(false, message: $"Kiosk API: {(int)response.StatusCode} {response.StatusDescription ?? response.ErrorMessage}");
            }

            var types = NewtonsoftJsonSerializer.Default.Deserialize<List<PaymentMethodType>>(response);
            var saved = DependencyManager.Resolve<IDBPaymentMethodManager>().UpdatePaymentMethodTypes(types);
            return new DomainCommandResult<int>(true, saved);
        }
    }
}
