using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Bills;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.Payouts;
using Interfaces.DB;
using Interfaces.Device;

namespace Kiosk.Database
{
    /// <summary>
    /// What the kiosk's devices keep: accepted bills and their routing, cassettes, dispenser
    /// cells, the devices found and the kiosk locks.
    /// </summary>
    internal class DeviceDataManager : IDBBillsManager, IDBCassetteManager, IDBDispenserManager, IDBKioskDeviceManager, IDBKioskLockManager
    {
        #region IDBBillsManager

        public event EventHandler BillAcceptInfosUtpdated;

        public int BillAcceptInfosCuont => throw new NotSupportedException();

        public int UpdateBillAcceptInfos(List<BillAcceptInfo> infos)
        {
            Sql.ReplaceAll("bill_accept_infos", infos, "INSERT OR REPLACE INTO bill_accept_infos (denomination, accept, routing, data) VALUES (@denomination, @accept, @routing, @data)",
                           info => new (string, object)[] { ("@denomination", info.Denomination), ("@accept", info.Accept ? 1 : 0), ("@routing", info.Routing ? 1 : 0), ("@data", Sql.ToJson(info)) });
            BillAcceptInfosUtpdated?.Invoke(this, EventArgs.Empty);
            return infos.Count;
        }

        public bool CanAcceptBill(decimal denomination) => throw new NotSupportedException();

        public List<int> GetAcceptedBills() => Sql.Query("SELECT denomination FROM bill_accept_infos WHERE accept = 1 ORDER BY denomination", r => Convert.ToInt32(r["denomination"]));

        public Dictionary<int, bool> GetBanknoteRouting()
        {
            return Sql.Query("SELECT denomination, routing FROM bill_accept_infos", r => new KeyValuePair<int, bool>(Convert.ToInt32(r["denomination"]), Convert.ToInt32(r["routing"]) == 1))
                      .ToDictionary(p => p.Key, p => p.Value);
        }

        public void AddReturnBillToHistory(long cassId, long? payId, int? denom, DateTime? returnedAt = null) => throw new NotSupportedException();
        public List<ReturnBillToHistory> GetReturnBillToHistoryToSend() => throw new NotSupportedException();
        public void MarkReturnBillAsSent(long returnBillId) => throw new NotSupportedException();
        public void MarkReturnBillAsSent(IEnumerable<long> returnBillId) => throw new NotSupportedException();
        public void DeleteReturnBillToHistory(DateTime dateTime) => throw new NotSupportedException();

        #endregion

        #region IDBCassetteManager

        /// <summary>
        /// The id of the latest cassette that is still open; 0 when none is.
        /// </summary>
        public long LastOpenCassetteId => Convert.ToInt64(Sql.Scalar("SELECT coalesce(max(cass_id), 0) FROM cassettes WHERE time_close IS NULL"));

        /// <summary>
        /// A new cassette, open from now; returns its id.
        /// </summary>
        public long OpenCassette(int capacity, int kioskId)
        {
            return Convert.ToInt64(Sql.Scalar("INSERT INTO cassettes (kiosk_id, capacity, time_open) VALUES (@kiosk, @capacity, @time); SELECT last_insert_rowid()",
                                              ("@kiosk", kioskId), ("@capacity", capacity), ("@time", DateTime.Now)));
        }

        /// <summary>
        /// Seals the open cassette, by the user and at the time given; returns its id (0 when no
        /// cassette was open).
        /// </summary>
        public long CloseCassette(int userId, DateTime dateTime, bool isPartialEncashment = false)
        {
            var cassId = LastOpenCassetteId;
            Sql.Execute("UPDATE cassettes SET time_close = @time, user_id = @user, is_partial_encashment = @partial WHERE cass_id = @id",
                        ("@time", dateTime), ("@user", userId), ("@partial", isPartialEncashment ? 1 : 0), ("@id", cassId));
            return cassId;
        }

        public List<BillsInfo> GetCassetteBillsInfo(long cassetteId, bool? includePayoutBills = null) => throw new NotSupportedException();
        public List<BillsInfo> GetLastCassetteBillsInfo(long cassetteId, bool? includePayoutBills = null) => throw new NotSupportedException();
        public List<BillsInfo> GetCassetteBillsInfoEx(long cassetteId, bool? includePayoutBills = null) => throw new NotSupportedException();
        public Cassette LastOpenCassette => throw new NotSupportedException();
        public long LastCasetteId => throw new NotSupportedException();
        public Cassette InstalledCassette => throw new NotSupportedException();
        public int InstalledCassetteCount => throw new NotSupportedException();
        public Cassette RemovedCassette => throw new NotSupportedException();
        public int RemovedCassetteCount => throw new NotSupportedException();
        public Cassette LastRemovedCassette => throw new NotSupportedException();
        public DateTime? GetCassetteRemovedTime(long cassetteId) => throw new NotSupportedException();
        public DateTime? GetLastPartialEncashmentTime(long cassetteId) => throw new NotSupportedException();
        public void MarkCassetteInstalledAsSent(long cassId) => throw new NotSupportedException();
        public void MarkCassetteRemovedAsSent(long cassId) => throw new NotSupportedException();
        public void DeleteCassette(long cassetteId) => throw new NotSupportedException();
        public void DeleteSentCassettesForPeriod(DateTime dateTime) => throw new NotSupportedException();
        public SQLiteTransaction RefillCassette(long cassId, IEnumerable<PayoutBillInfo> bills, SQLiteTransaction transaction = null) => throw new NotSupportedException();
        public CassetteRefill GetCassetteRefill(long cassetteId) => throw new NotSupportedException();
        public void ToCarryOutPartialEncashment(int userId, DateTime dateTime) => throw new NotSupportedException();
        public IList<BillMoveHistory> GetBillsMoveHistory() => throw new NotSupportedException();
        public IList<BillMoveHistory> GetBillsMoveHistoryToSend() => throw new NotSupportedException();
        public void MarkBillsMoveHistoryAsSend(IEnumerable<long> payoutBillsMoveHistoryIds) => throw new NotSupportedException();

        #endregion

        #region IDBDispenserManager

        /// <summary>
        /// The product loaded in the cell; null when the cell holds none.
        /// </summary>
        public DispenserProduct GetCellProduct(int cell)
        {
            return Sql.Query("SELECT p.product_id, p.value FROM dispenser_cells c JOIN dispenser_products p ON p.product_id = c.product_id WHERE c.cell = @cell",
                             r => new DispenserProduct(Convert.ToInt32(r["product_id"]), Convert.ToInt32(r["value"])), ("@cell", cell)).FirstOrDefault();
        }

        public void UpdateDispenserCell(int cell, int productId) => throw new NotSupportedException();
        public int? AddProduct(int value) => throw new NotSupportedException();
        public void DecreaseProductValue(int productId) => throw new NotSupportedException();

        #endregion

        #region IDBKioskDeviceManager

        /// <summary>
        /// The latest device of the given type (the one caller passes the device type here) with
        /// this serial number; null when there is none.
        /// </summary>
        public KioskDevices GetKioskDevicesBySerial(int kioskDevId, string serial)
        {
            return Sql.Query("SELECT * FROM kiosk_devices WHERE device_type_id = @type AND device_serial = @serial ORDER BY kiosk_dev_id DESC LIMIT 1", r =>
                new KioskDevices(Convert.ToInt32(r["kiosk_dev_id"]), Convert.ToInt32(r["device_type_id"]), Sql.Text(r, "device_model"), Sql.Text(r, "device_serial"),
                                 Sql.Date(r, "time_installed").Value, Sql.Text(r, "device_description"))
                {
                    LastInteractionTime = Sql.Date(r, "last_interaction_time"),
                    TimeRemoved = Sql.Date(r, "time_removed")
                }, ("@type", kioskDevId), ("@serial", serial)).FirstOrDefault();
        }

        public bool AddToKioskDevices(DeviceType deviceType, string deviceModel, string deviceSerial, string deviceDescription,
            bool сheckLastNonEmptySerialNumber = false) => throw new NotSupportedException();
        public bool AddToKioskDevices(DeviceType deviceType, string deviceModel, string deviceSerial, string deviceDescription, out int usedDevType,
            bool сheckLastNonEmptySerialNumber = false, params DeviceType[] filterType) => throw new NotSupportedException();
        public KioskDevices KioskDevices => throw new NotSupportedException();
        public void MarkKioskDeviceAsSent(int kioskDeviceId) => throw new NotSupportedException();
        public void UpdateLastInteractionTime(int devType, string serial) => throw new NotSupportedException();
        public void SetTimeRemove(DeviceType deviceType) => throw new NotSupportedException();
        public string GetLastSerial(DeviceType deviceType, bool getLastNonEmptyEerialNumber = false) => throw new NotSupportedException();

        #endregion

        #region IDBKioskLockManager

        public void InsertKioskLock(long kioskLockId, int serviceId) => throw new NotSupportedException();

        /// <summary>
        /// Closes every lock still open; returns how many were.
        /// </summary>
        public int CloseAllKioskLocks() => Sql.Execute("UPDATE kiosk_locks SET time_close = @time WHERE time_close IS NULL", ("@time", DateTime.Now));

        public IList<KioskLosk> NotClosedKioskLocks => throw new NotSupportedException();
        public void MarkKioskLockAsSent(long kioskLoskId) => throw new NotSupportedException();
        public void MarkKioskLockNeedToClose(double kioskLoskId) => throw new NotSupportedException();

        #endregion
    }
}
