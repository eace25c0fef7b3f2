using System;
using Garvifen.BusinessObjects;
using Interfaces;
using Interfaces.DB;
using Interfaces.DB.Enums;
using log4net;
using SettingsConfig;
using Utilities;
using Utilities.ExtensionHelpers;

namespace Kiosk.Payments
{
    /// <summary>
    /// Encashment: the cassette taken out is sealed in the database under the collector's id, and a
    /// new one is opened with the cassette capacity (kiosk property CasetteCapacity, else
    /// ValidatorSettings.CasetteCapacity). Members no part calls throw NotSupportedException.
    /// </summary>
    internal class EncashmentManager : IEncashmentManager
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(EncashmentManager));

        public EncashResult PerformRemoteEncash(int userId, bool isPartialEncashment = false)
        {
            try
            {
                var cassettes = DependencyManager.Resolve<IDBCassetteManager>();
                var kioskData = DependencyManager.Resolve<IDBKioskData>();
                var closed = cassettes.CloseCassette(userId, DateTime.Now, isPartialEncashment);
                var capacity = kioskData.GetKioskProperty(KioskPropertyKeys.CasetteCapacity)
                    .ToInt(DependencyManager.Resolve<SettingsManager>().Settings.ValidatorSettings.CasetteCapacity);
                var opened = cassettes.OpenCassette(capacity, kioskData.GetKioskProperty(KioskPropertyKeys.KioskID).ToInt(0));
                Logger.InfoFormat("Інкасацію проведено: касету {0} закрито (користувач {1}, часткова: {2}), відкрито касету {3}", closed, userId, isPartialEncashment, opened);
                return new EncashResult { Result = true };
            }
            catch (Exception ex)
            {
                Logger.Error("Інкасацію не проведено", ex);
                return new EncashResult { Result = false };
            }
        }

        public EncashResult PerformEncash(int userId, string userName, string userLogin, bool encashWithoutCassette,
            bool printEncashmentCheck = true, bool isPartialEncashment = false, Action preparePrintRecript = null) => throw new NotSupportedException();

        public string GetEncashCheckForEmail(long cassetteId, int userId, string userName, string userLogin) => throw new NotSupportedException();

        public bool PrintEncashCheck(int userId, string userName, string userLogin) => throw new NotSupportedException();

        public bool PrintEncashCheck(int userId, string userName, string userLogin, long cassetteId) => throw new NotSupportedException();
    }
}
