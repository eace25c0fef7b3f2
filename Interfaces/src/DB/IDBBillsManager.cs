using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects.Bills;

namespace Interfaces.DB
{
    /// <summary>
    /// Stores accepted note settings and the history of returned notes.
    /// </summary>
    public interface IDBBillsManager
    {
        /// <summary>
        /// Обновить настройки бумажник 
        /// </summary>
        int UpdateBillAcceptInfos(List<BillAcceptInfo> infos);

        /// <summary>
        /// Может ли принимать указанную купюру
        /// </summary>
        bool CanAcceptBill(decimal denomination);

        /// <summary>
        /// Возвращает набор разрешённых к приему купюр
        /// </summary>
        List<int> GetAcceptedBills();

        /// <summary>
        /// Номиналы купюр
        /// </summary>
        int BillAcceptInfosCuont { get; }

        /// <summary>
        /// Keyed by denomination, one routing flag each; matches SetRouting and GetRouting on the
        /// validator.
        /// </summary>
        Dictionary<int, bool> GetBanknoteRouting();

        /// <summary>
        /// payId and denom may be null; returnedAt is null unless given.
        /// </summary>
        void AddReturnBillToHistory(long cassId, long? payId, int?denom, DateTime? returnedAt = null);
        /// <summary>
        /// Returns records waiting to be sent; MarkReturnBillAsSent flags them as sent, one id or
        /// many.
        /// </summary>
        List<ReturnBillToHistory> GetReturnBillToHistoryToSend();
        void MarkReturnBillAsSent(long returnBillId);
        void MarkReturnBillAsSent(IEnumerable<long> returnBillId);

        /// <summary>
        /// Removes history by date.
        /// </summary>
        void DeleteReturnBillToHistory(DateTime dateTime);

        /// <summary>
        /// Spelled Utpdated; raised on accepted note setting changes.
        /// </summary>
        event EventHandler BillAcceptInfosUtpdated;
    }
}
