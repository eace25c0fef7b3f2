using System;
using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Statistic;
using Interfaces.DB;

namespace Kiosk.Database
{
    /// <summary>
    /// Reference data the server hands out whole: payment-details dictionary and its blacklist,
    /// language texts, payment method types and statistics types. Each update replaces the
    /// stored set.
    /// </summary>
    internal class DictionaryManager : IDBDetailsManager, IDBLanguageManager, IDBPaymentMethodManager, IDBStatisticManager
    {
        #region IDBDetailsManager

        public void UpadateDetailsDictionary(IEnumerable<PaymentDetailsDictionaryInfo> displayDetails)
        {
            Sql.ReplaceAll("payment_details_dictionary", displayDetails, "INSERT OR REPLACE INTO payment_details_dictionary (key, data) VALUES (@key, @data)",
                           details => new (string, object)[] { ("@key", details.Key), ("@data", Sql.ToJson(details)) });
        }

        public PaymentDetailsDictionaryInfo GetUidForDetailsKey(string key)
        {
            return Sql.Query("SELECT data FROM payment_details_dictionary WHERE key = @key", r => Sql.FromJson<PaymentDetailsDictionaryInfo>(r, "data"),
                             ("@key", key)).FirstOrDefault();
        }

        public IEnumerable<string> GetBlacklistDetailsKeys() => throw new NotSupportedException();

        public void UpdateBlacklistDetailsKeys(IEnumerable<string> keys)
        {
            Sql.ReplaceAll("blacklist_details_dictionary", keys, "INSERT OR IGNORE INTO blacklist_details_dictionary (key) VALUES (@key)",
                           key => new (string, object)[] { ("@key", key) });
        }

        public List<string> BlackListOfPaymentDetailsDefault => throw new NotSupportedException();

        #endregion

        #region IDBLanguageManager

        public int LanguagesCount => throw new NotSupportedException();

        public void UpdateLanguages(List<ServicePageLangParam> languages)
        {
            Sql.ReplaceAll("languages", languages, "INSERT INTO languages (lang_dict_id, lang_id, lang_serv_id, sub_item, value) VALUES (@dict, @lang, @serv, @sub, @value)",
                           text => new (string, object)[] { ("@dict", text.LangDictID), ("@lang", text.LangID), ("@serv", text.LangServID), ("@sub", text.SubItem), ("@value", text.Value) });
        }

        /// <summary>
        /// The texts of one language: language id → sub item (page, "" when none) → dictionary id
        /// → text.
        /// </summary>
        public Dictionary<int, Dictionary<string, Dictionary<int, string>>> FillLanguageDictionary(int langId)
        {
            var result = new Dictionary<int, Dictionary<string, Dictionary<int, string>>>();
            var rows = Sql.Query("SELECT lang_id, lang_dict_id, sub_item, value FROM languages WHERE lang_id = @lang",
                                 r => new { Lang = Convert.ToInt32(r["lang_id"]), Dict = Convert.ToInt32(r["lang_dict_id"]), Page = Sql.Text(r, "sub_item") ?? string.Empty, Value = Sql.Text(r, "value") },
                                 ("@lang", langId));
            foreach (var row in rows)
            {
                if (!result.TryGetValue(row.Lang, out var pages))
                    result[row.Lang] = pages = new Dictionary<string, Dictionary<int, string>>();
                if (!pages.TryGetValue(row.Page, out var texts))
                    pages[row.Page] = texts = new Dictionary<int, string>();
                texts[row.Dict] = row.Value;
            }
            return result;
        }

        public int GetLanguageId(string name) => throw new NotSupportedException();

        #endregion

        #region IDBPaymentMethodManager

        public int PaymentMethodsCount => throw new NotSupportedException();

        public int UpdatePaymentMethodTypes(IList<PaymentMethodType> paymentMethodTypes)
        {
            Sql.ReplaceAll("payment_method_types", paymentMethodTypes, "INSERT INTO payment_method_types (data) VALUES (@data)",
                           type => new (string, object)[] { ("@data", Sql.ToJson(type)) });
            return paymentMethodTypes.Count;
        }

        public IList<PaymentMethodType> GetPaymentMethodTypes() => Sql.Query("SELECT data FROM payment_method_types ORDER BY id", r => Sql.FromJson<PaymentMethodType>(r, "data"));

        public void UpdatePosPaymentMethodId(int posPaymentMethodId) => throw new NotSupportedException();

        #endregion

        #region IDBStatisticManager

        public void UpdateStatisticsTypes(List<StatisticType> info)
        {
            Sql.ReplaceAll("statistic_types", info, "INSERT OR REPLACE INTO statistic_types (statistic_type_id, statistic_author_id, data) VALUES (@type, @author, @data)",
                           type => new (string, object)[] { ("@type", type.StatisticTypeID), ("@author", type.StatisticAuthorID), ("@data", Sql.ToJson(type)) });
        }

        public StatisticType GetStatisticType(StatisticEventArgs e) => throw new NotSupportedException();

        public List<KioskStatistics> StatisticsToSend => throw new NotSupportedException();
        public void MarkStatisticsAsSend(List<KioskStatistics> kStatistics) => throw new NotSupportedException();
        /// <summary>
        /// The statistic of the type and object for the day of accountingTime.
        /// </summary>
        public KioskStatistics GetKioskStatistic(int statisticTypeId, int? objId, DateTime accountingTime)
        {
            return Sql.Query("SELECT * FROM kiosk_statistics WHERE statistic_type_id = @type AND statistic_object_id IS @obj AND accounting_date = @day",
                             r => new KioskStatistics
                             {
                                 KioskStatisticID = Convert.ToInt32(r["kiosk_statistic_id"]),
                                 StatisticTypeID = Convert.ToInt32(r["statistic_type_id"]),
                                 StatisticObjectID = r["statistic_object_id"] is DBNull ? (int?)null : Convert.ToInt32(r["statistic_object_id"]),
                                 AccountingDate = Sql.Date(r, "accounting_date").GetValueOrDefault(),
                                 StatisticValue = Convert.ToDecimal(r["statistic_value"]),
                                 StatisticCount = Convert.ToInt32(r["statistic_count"]),
                                 NeedToSend = Convert.ToInt32(r["need_to_send"]) != 0,
                                 LastSendDate = Sql.Date(r, "last_send_date")
                             },
                             ("@type", statisticTypeId), ("@obj", objId), ("@day", accountingTime.Date)).FirstOrDefault();
        }

        public void UpdateKioskStatistic(int kioskStatisticId, decimal addStatisticValue)
        {
            Sql.Execute("UPDATE kiosk_statistics SET statistic_value = statistic_value + @value, statistic_count = statistic_count + 1, need_to_send = 1 WHERE kiosk_statistic_id = @id",
                        ("@value", addStatisticValue), ("@id", kioskStatisticId));
        }

        /// <summary>
        /// Stored for the day of its AccountingDate.
        /// </summary>
        public void InsertKioskStatistic(KioskStatistics kioskStatistic)
        {
            Sql.Execute("INSERT INTO kiosk_statistics (statistic_type_id, statistic_object_id, accounting_date, statistic_value, statistic_count, need_to_send) " +
                        "VALUES (@type, @obj, @day, @value, @count, @send)",
                        ("@type", kioskStatistic.StatisticTypeID), ("@obj", kioskStatistic.StatisticObjectID), ("@day", kioskStatistic.AccountingDate.Date),
                        ("@value", kioskStatistic.StatisticValue), ("@count", kioskStatistic.StatisticCount), ("@send", kioskStatistic.NeedToSend ? 1 : 0));
        }
        public int AddServiceStatistic(ServiceStatisticType transitionFrom, int servId, int? buttonId = null, int? servGroupId = null,
            bool isMulticontext = false) => throw new NotSupportedException();
        public List<ServiceStatistic> ServiceStatisticsToSend => throw new NotSupportedException();
        public void MarkServiceStatisticsAsSend(List<ServiceStatistic> serviceStatistics) => throw new NotSupportedException();
        public void DeleteServiceStatistic(DateTime period) => throw new NotSupportedException();
        public void IncreaseNumberOfPayments(IEnumerable<int> serviceStatisticIds) => throw new NotSupportedException();

        #endregion
    }
}
