using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Service;
using Interfaces;
using Interfaces.ClientService.Data;
using Interfaces.DB;
using log4net;
using Utilities;
using Utilities.ExtensionHelpers;

namespace ClientServices.Providers
{
    /// <summary>
    /// The services' parameters (service id → parameters, as the local database holds them; id 0
    /// holds the kiosk-wide ones) and the additional services offered beside a payment. The
    /// parameters are read from the database as it is now, so services the server sends later are
    /// seen at once.
    /// A parameter is read by its name; with a target name, it is read among the inner parameters
    /// of the complex parameter of that name. Additional services are those whose parameter
    /// IsAdditionalService is "1"; their parameter MobileCodes (a list separated by ',' or ';')
    /// names the phone operator codes they top up.
    /// </summary>
    internal class ServiceDictionary : IServiceDictionary
    {
        private static readonly ILog Logger = LogManager.GetLogger("ServiceDictionary");
        private const int KioskParametersId = 0;

        private IDBServiceManager _serviceManager;
        private IDBServiceManager ServiceManager => _serviceManager ?? (_serviceManager = DependencyManager.Resolve<IDBServiceManager>());

        public IDictionary<int, IServiceParameter[]> Data
        {
            get { return ServiceManager?.ServiceDataDictionary ?? new Dictionary<int, IServiceParameter[]>(); }
            set { throw new NotSupportedException(); }
        }

        public IDictionary<int, bool> ServicesWithoutCommissions { get; set; }
        public IDictionary<int, bool> ServiceButtonWithoutCommissions { get; set; }
        public IDictionary<int, IEnumerable<Commission>> ServicesCommissions { get; set; }

        public void Load() => throw new NotSupportedException();

        public void Reload(bool needFullUpdate = true) => throw new NotSupportedException();

        public void Unload() => throw new NotSupportedException();

        #region Parameters

        public T GetValue<T>(string property) => GetValue(KioskParametersId, null, property, default(T));

        public T GetValue<T>(string property, T defaultValue) => throw new NotSupportedException();

        public T GetValue<T>(int serviceId, string property) => GetValue(serviceId, null, property, default(T));

        public T GetValue<T>(string targetName, string property) => throw new NotSupportedException();

        public T GetValue<T>(int serviceId, string targetName, string property) => throw new NotSupportedException();

        public T GetValue<T>(string targetName, string propertyName, T defaultValue) => throw new NotSupportedException();

        public T GetValue<T>(int serviceId, string targetName, string propertyName, T defaultValue)
        {
            return (T)GetValue(serviceId, targetName, propertyName, defaultValue, typeof(T));
        }

        /// <summary>
        /// defaultValue when the service has no such parameter or its value does not convert to type.
        /// </summary>
        public object GetValue(int serviceId, string targetName, string propertyName, object defaultValue, Type type)
        {
            var parameter = FindParameter(Data, serviceId, targetName, propertyName);
            if (parameter == null)
                return defaultValue;

            var valueType = Nullable.GetUnderlyingType(type) ?? type;
            if (valueType == typeof(decimal) && parameter.NumberValue.HasValue)
                return parameter.NumberValue.Value;
            // A parameter holds either a text or a number.
            var text = string.IsNullOrEmpty(parameter.StringValue) ? parameter.NumberValue?.ToString(CultureInfo.InvariantCulture) : parameter.StringValue;
            if (valueType == typeof(string) || valueType == typeof(object))
                return text;
            if (string.IsNullOrEmpty(text))
                return defaultValue;
            try
            {
                if (valueType.IsEnum)
                    return Enum.Parse(valueType, text, true);
                return string.IsNullOrEmpty(parameter.StringValue)
                    ? Convert.ChangeType(parameter.NumberValue.Value, valueType, CultureInfo.InvariantCulture)
                    : Convert.ChangeType(text, valueType, CultureInfo.InvariantCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException || ex is ArgumentException)
            {
                Logger.WarnFormat("Параметр {0} сервиса {1} = '{2}' не приводится к {3}", propertyName, serviceId, text, valueType.Name);
                return defaultValue;
            }
        }

        private static IServiceParameter FindParameter(IDictionary<int, IServiceParameter[]> data, int serviceId, string targetName, string propertyName)
        {
            IServiceParameter[] parameters;
            if (!data.TryGetValue(serviceId, out parameters) || parameters == null)
                return null;

            IEnumerable<IServiceParameter> scope = parameters;
            if (targetName != null)
                scope = parameters.FirstOrDefault(p => p.Name == targetName)?.InnerParameters ?? Enumerable.Empty<IServiceParameter>();
            return scope.FirstOrDefault(p => p.Name == propertyName);
        }

        #endregion

        #region Additional services

        private IEnumerable<int> AdditionalServiceIds
        {
            get
            {
                var data = Data;
                return data.Keys.Where(id => id != KioskParametersId && FindParameter(data, id, null, "IsAdditionalService")?.StringValue == "1").ToList();
            }
        }

        public IEnumerable<ServiceInfo> AdditionalServices => AdditionalServiceIds.Select(id => ServiceManager.GetServiceInfo(id)).Where(s => s != null).ToList();

        public ServiceInfo DefaultCashToCardAdditionalService => throw new NotSupportedException();

        /// <summary>
        /// The additional service of the phone's operator: its code (the national number's first three
        /// digits, e.g. 067) is one of the service's MobileCodes, or, unless isExactCode, starts with one.
        /// </summary>
        public ServiceInfo FindMobileAdditionalService(string phoneNumber, bool isExactCode = false, decimal? needAddAmount = null)
        {
            var digits = new string((phoneNumber ?? string.Empty).Where(char.IsDigit).ToArray());
            if (digits.Length == 12 && digits.StartsWith("38"))
                digits = digits.Substring(2);
            if (digits.Length < 3)
                return null;

            var code = digits.Substring(0, 3);
            return AdditionalServices.FirstOrDefault(s =>
            {
                var codes = GetValue<string>(s.ID, "MobileCodes").GetList();
                return codes != null && (isExactCode ? codes.Contains(code) : codes.Any(c => code.StartsWith(c))) && (needAddAmount == null || Allows(s.Service, needAddAmount.Value));
            });
        }

        public ServiceInfo FindCreditCardAdditionalService(string bin, decimal? needAddAmount = null) => throw new NotSupportedException();

        public ServiceInfo FindCreditCardAdditionalServiceByCardNumber(string cardNumber, decimal? needAddAmount = null) => throw new NotSupportedException();

        private static bool Allows(Service service, decimal amount)
        {
            return service != null && (service.PayMin == null || service.PayMin <= amount) && (service.PayMax == null || amount <= service.PayMax);
        }

        #endregion

        public bool CheckIfTheServiceIsFree(int srviceId) => throw new NotSupportedException();

        public bool CheckIfTheServiceButtonIsFree(int buttonId) => throw new NotSupportedException();
    }
}
