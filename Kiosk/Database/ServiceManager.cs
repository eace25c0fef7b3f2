using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.Service;
using Garvifen.Common.BusinessObjects;
using Interfaces.DB;
using Interfaces.ClientService.Data;

namespace Kiosk.Database
{
    /// <summary>
    /// The service catalogue: services with their page parameters and media, buttons, technical
    /// breaks. A stored service stays "not valid" (integrity_data = 0) until its media are known
    /// to be on disk.
    /// </summary>
    internal class ServiceManager : IDBServiceManager, IDBButtonsManager, IDBMultimediaManager
    {
        // Page parameters the lookups read: a service is found by its "Identity" or "CardBIN"
        // value; "PayMethod" = 1 marks a service that takes its payment through the validator.
        private const string IdentityParam = "Identity";
        private const string CardBinParam = "CardBIN";
        private const string PayMethodParam = "PayMethod";

        private const string ServiceByParam = "SELECT s.data FROM services s JOIN service_params p ON p.serv_id = s.serv_id " +
                                              "WHERE p.page_param_name = @name AND (@without = 0 OR s.pay_method = @without - 1) ";

        #region IDBServiceManager

        public int ServicesCount => throw new NotSupportedException();

        public ServiceInfo GetServiceInfo(int serviceId)
        {
            return Sql.Query("SELECT data FROM services WHERE serv_id = @id", r => Sql.FromJson<ServiceInfo>(r, "data"), ("@id", serviceId)).FirstOrDefault();
        }

        public ServiceInfo ServiceByIdentity(string identityValue)
        {
            return Sql.Query(ServiceByParam + "AND p.varchar_value = @value LIMIT 1", r => Sql.FromJson<ServiceInfo>(r, "data"),
                             ("@name", IdentityParam), ("@without", 0), ("@value", identityValue)).FirstOrDefault();
        }

        public ServiceInfo ServiceByCardBIN(string bin, int withoutPayMethod = 0)
        {
            return Sql.Query(ServiceByParam + "AND p.varchar_value = @value LIMIT 1", r => Sql.FromJson<ServiceInfo>(r, "data"),
                             ("@name", CardBinParam), ("@without", withoutPayMethod), ("@value", bin)).FirstOrDefault();
        }

        /// <summary>
        /// The service whose CardBIN is the longest prefix of the card number.
        /// </summary>
        public ServiceInfo ServiceByCardNumberBIN(string cardNumber, int withoutPayMethod = 0)
        {
            return Sql.Query(ServiceByParam + "AND length(p.varchar_value) > 0 AND substr(@value, 1, length(p.varchar_value)) = p.varchar_value " +
                             "ORDER BY length(p.varchar_value) DESC LIMIT 1", r => Sql.FromJson<ServiceInfo>(r, "data"),
                             ("@name", CardBinParam), ("@without", withoutPayMethod), ("@value", cardNumber)).FirstOrDefault();
        }

        public Dictionary<int, string> ExistingServices =>
            Sql.Query("SELECT serv_id, service_hash FROM services", r => new KeyValuePair<int, string>(Convert.ToInt32(r["serv_id"]), Sql.Text(r, "service_hash")))
               .ToDictionary(p => p.Key, p => p.Value);

        public List<int> NotValidServicesList => Sql.Query("SELECT serv_id FROM services WHERE integrity_data = 0 ORDER BY serv_id", r => Convert.ToInt32(r["serv_id"]));

        /// <summary>
        /// Stores the service, its page parameters and their media; the service starts as not
        /// valid.
        /// </summary>
        public void UpdateServicesInfo(ServiceInfo serviceInfo, string serviceHash)
        {
            var service = serviceInfo.Service;
            var parameters = service.ServiceParams ?? new List<ServiceParams>();
            var payMethod = parameters.Any(p => p.PageParamName == PayMethodParam && (p.NumberValue == 1 || p.VarcharValue == "1")) ? 1 : 0;
            Sql.InTransaction(connection =>
            {
                Sql.Execute(connection, "INSERT OR REPLACE INTO services (serv_id, service_hash, pay_method, integrity_data, data) VALUES (@id, @hash, @pay, 0, @data)",
                            ("@id", service.ServiceID), ("@hash", serviceHash), ("@pay", payMethod), ("@data", Sql.ToJson(serviceInfo)));
                Sql.Execute(connection, "DELETE FROM service_params WHERE serv_id = @id", ("@id", service.ServiceID));
                foreach (var parameter in parameters)
                {
                    Sql.Execute(connection, "INSERT INTO service_params (serv_id, page_param_name, varchar_value, number_value, multimedia_id) VALUES (@id, @name, @text, @number, @media)",
                                ("@id", service.ServiceID), ("@name", parameter.PageParamName), ("@text", parameter.VarcharValue),
                                ("@number", parameter.NumberValue), ("@media", parameter.Multimedia?.MultimediaId));
                    if (parameter.Multimedia != null)
                        StoreMultimedia(connection, parameter.Multimedia);
                }
            });
        }

        public void UpdateServiceIntegrity(int servId, bool integrity)
        {
            Sql.Execute("UPDATE services SET integrity_data = @integrity WHERE serv_id = @id", ("@integrity", integrity ? 1 : 0), ("@id", servId));
        }

        public void DeleteServiceInfoById(int serviceId)
        {
            Sql.InTransaction(connection =>
            {
                Sql.Execute(connection, "DELETE FROM services WHERE serv_id = @id", ("@id", serviceId));
                Sql.Execute(connection, "DELETE FROM service_params WHERE serv_id = @id", ("@id", serviceId));
            });
        }

        /// <summary>
        /// Drops the parameters of deleted services and the media nothing refers to any more.
        /// </summary>
        public void ClearUnusedData()
        {
            Sql.InTransaction(connection =>
            {
                Sql.Execute(connection, "DELETE FROM service_params WHERE serv_id NOT IN (SELECT serv_id FROM services)");
                Sql.Execute(connection, "DELETE FROM multimedia WHERE multimedia_id NOT IN (SELECT multimedia_id FROM service_params WHERE multimedia_id IS NOT NULL) " +
                                        "AND multimedia_id NOT IN (SELECT multimedia_id FROM ui_resources WHERE multimedia_id IS NOT NULL)");
            });
        }

        public void UpdateButtonsInfo(ButtonInfo btnInfo)
        {
            Sql.Execute("INSERT OR REPLACE INTO buttons (button_id, hash, data) VALUES (@id, @hash, @data)",
                        ("@id", btnInfo.ID), ("@hash", btnInfo.Hash.ToString()), ("@data", Sql.ToJson(btnInfo)));
        }

        public ButtonInfo GetButtonInfo(int idButton) => throw new NotSupportedException();

        /// <summary>
        /// Services whose technical break is going on now.
        /// </summary>
        public IEnumerable<int> GetServicesInTechnicalBrake()
        {
            return Sql.Query("SELECT serv_id FROM services_technical_breaks WHERE break_start <= @now AND break_end >= @now",
                             r => Convert.ToInt32(r["serv_id"]), ("@now", DateTime.Now));
        }

        /// <summary>
        /// Id is the service's id.
        /// </summary>
        public void UpdateServicesInTechnicalBrake(IEnumerable<ServiceTechnicalBreak> servicesTechnicalBreak)
        {
            Sql.ReplaceAll("services_technical_breaks", servicesTechnicalBreak, "INSERT OR REPLACE INTO services_technical_breaks (serv_id, break_start, break_end, data) VALUES (@id, @start, @end, @data)",
                           technicalBreak => new (string, object)[] { ("@id", technicalBreak.Id), ("@start", Local(technicalBreak.BreakStart)), ("@end", Local(technicalBreak.BreakEnd)),
                                                                      ("@data", Sql.ToJson(technicalBreak)) });
        }

        private static DateTime Local(DateTime time) => time.Kind == DateTimeKind.Utc ? time.ToLocalTime() : time;

        public int? ParentButtonId(int buttonId) => throw new NotSupportedException();
        public ButtonInfo ButtonInfoToShow(int servId) => throw new NotSupportedException();
        public ButtonInfo GetTopButtonForButton(int buttonId) => throw new NotSupportedException();
        public IEnumerable<int> GetButtonIdsLevelsUp(int buttonId) => throw new NotSupportedException();
        public List<ButtonInfo> GetButtonInfos(int[] buttons) => throw new NotSupportedException();
        public ServiceInfo GetUniversalPaymentService() => throw new NotSupportedException();
        public ServiceInfo GetServiceForGroupButton(bool enablePayoutService, int payMethodId = 0) => throw new NotSupportedException();
        public IEnumerable<ServiceInfo> GetServicesByPageParamName(List<string> paramNames, List<string> selectButtonIdIfServiceEntryPageIsNot = null, int payMethodId = 0,
            bool includePayoutService = false) => throw new NotSupportedException();
        public IEnumerable<ServiceInfo> GetServicesForTopButtons(int payMethodId = 0, bool includePayoutService = false) => throw new NotSupportedException();
        public bool HasServiceWithIdentity(string identity) => throw new NotSupportedException();
        public bool ContainsPaymentMethodsExcept(int paymentMethodId) => throw new NotSupportedException();
        public List<ServiceInfo> GetBriefServiceInfoList(int buttonID, bool filterInvisible = true) => throw new NotSupportedException();
        public List<ServiceInfo> GetBriefServicesList(IEnumerable<int> services) => throw new NotSupportedException();
        public List<ServiceInfo> GetServicesForButton(int buttonId, int payMethodId = 0, int withoutPayMethodId = 0, bool includePayoutService = false,
            bool enablePayoutService = false) => throw new NotSupportedException();
        public List<ServicesGroup> Groups => throw new NotSupportedException();
        public List<ServiceInfo> GetServiceForMainButton(IEnumerable<int> ServIds, int payMethodId = 0, bool enablePayoutService = false) => throw new NotSupportedException();
        /// <summary>
        /// The page parameters of every stored service, by service id.
        /// </summary>
        public IDictionary<int, IServiceParameter[]> ServiceDataDictionary =>
            Sql.Query("SELECT serv_id, page_param_name, varchar_value, number_value FROM service_params ORDER BY serv_id, rowid",
                      r => new ServiceParameter(Convert.ToInt32(r["serv_id"]), Sql.Text(r, "page_param_name"), Sql.Text(r, "varchar_value"),
                                                r["number_value"] is DBNull ? (decimal?)null : Convert.ToDecimal(r["number_value"])))
               .GroupBy(p => p.ServiceId)
               .ToDictionary(g => g.Key, g => g.Cast<IServiceParameter>().ToArray());
        public List<ServiceInfo> ServicesForSearch => throw new NotSupportedException();
        public List<ServiceInfo> GetServicesForGroup(int groupid, int payMethodId = 0, int withoutPayMethodId = 0, bool includePayoutService = false,
            bool enablePayoutService = false) => throw new NotSupportedException();
        public List<ServiceInfo> GetServiceInfoTop(int pageSize, int newServicesCount, Func<int, bool, bool> filter, int payMethodId = 0, int withoutPayMethodId = 0,
            bool includePayoutService = false, bool enablePayoutService = false) => throw new NotSupportedException();
        public bool IsServiceActive(int serviceId) => throw new NotSupportedException();
        public void UpdateServicesInfo(List<ServiceInfo> info) => throw new NotSupportedException();
        public bool IsOnlineValidated(int serviceId) => throw new NotSupportedException();
        public void UpdateServicesIntegrity(bool integrity) => throw new NotSupportedException();
        public List<ServiceInfo> GetServicesForSearch(int payMethodId) => throw new NotSupportedException();
        public List<ServicesGroup> GetServicesGroupsForService(int serviceId) => throw new NotSupportedException();
        public void UpdateServicesGroupsForService(int servId, IEnumerable<ServicesGroup> servicesGroups) => throw new NotSupportedException();
        public void UpdateServicesGroupsForService(int servId, IEnumerable<int> servicesGroupsIds) => throw new NotSupportedException();

        #endregion

        #region IDBButtonsManager

        public List<ButtonHash> GetButtonHashes()
        {
            return Sql.Query("SELECT button_id, hash FROM buttons ORDER BY button_id",
                             r => new ButtonHash { ButtonId = Convert.ToInt32(r["button_id"]), Hash = Guid.Parse(Sql.Text(r, "hash")) });
        }

        public void DeleteButton(int buttonId)
        {
            Sql.Execute("DELETE FROM buttons WHERE button_id = @id", ("@id", buttonId));
        }

        #endregion

        #region IDBMultimediaManager

        public int MultimediasCount => throw new NotSupportedException();

        /// <summary>
        /// The media of the service's page parameters; empty when it has none.
        /// </summary>
        public List<IMultimedia> MultimediasForService(int servId)
        {
            return Sql.Query("SELECT data FROM multimedia WHERE multimedia_id IN (SELECT multimedia_id FROM service_params WHERE serv_id = @id) ORDER BY multimedia_id",
                             r => (IMultimedia)Sql.FromJson<Multimedia>(r, "data"), ("@id", servId));
        }

        public void UpdateMultimedia<T>(IEnumerable<T> multimedias) where T : IMultimedia
        {
            Sql.InTransaction(connection =>
            {
                foreach (var multimedia in multimedias.Where(m => m != null))
                    StoreMultimedia(connection, multimedia);
            });
        }

        public List<Multimedia> GetMultimedias()
        {
            return Sql.Query("SELECT data FROM multimedia ORDER BY multimedia_id", r => Sql.FromJson<Multimedia>(r, "data"));
        }

        private static void StoreMultimedia(SQLiteConnection connection, IMultimedia multimedia)
        {
            Sql.Execute(connection, "INSERT OR REPLACE INTO multimedia (multimedia_id, data) VALUES (@id, @data)",
                        ("@id", multimedia.MultimediaId), ("@data", Sql.ToJson(multimedia)));
        }

        public Multimedia GetMultimedia(decimal id) => throw new NotSupportedException();
        public Multimedia GetMultimedia(int id) => throw new NotSupportedException();
        public void DeleteMultimedia() => throw new NotSupportedException();
        public void DisableServicesWithBrokenMultimedia() => throw new NotSupportedException();
        public Dictionary<int, Multimedia> GetMultimedias(int[] multIds) => throw new NotSupportedException();
        public int UpdateServicesIntegrityByMultimedias(IEnumerable<Multimedia> multimedias) => throw new NotSupportedException();
        public Multimedia GetMultimediaByPath(string path) => throw new NotSupportedException();

        #endregion
    }
}
