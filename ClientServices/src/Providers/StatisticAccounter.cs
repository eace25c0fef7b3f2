using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Statistic;
using Interfaces.DB;
using Interfaces.Statistic;
using Utilities;

namespace ClientServices.Providers
{
    /// <summary>
    /// Counts the kiosk's statistics in the local database: each event adds its value to the
    /// statistic of its type and object for the accounting period, which is created on its first
    /// event.
    /// </summary>
    internal class StatisticAccounter : IStatisticAccounter
    {
        private IDBStatisticManager _statisticManager;
        private IDBStatisticManager StatisticManager => _statisticManager ?? (_statisticManager = DependencyManager.Resolve<IDBStatisticManager>());

        public void Add(StatisticTypes type, int objectId, decimal value = 0)
        {
            Add(new StatisticEventArgs((int)type, objectId, value));
        }

        public void Add(StatisticEventArgs args)
        {
            var now = DateTime.Now;
            var statistic = StatisticManager.GetKioskStatistic(args.TypeID, args.ObjectID, now);
            if (statistic != null)
            {
                StatisticManager.UpdateKioskStatistic(statistic.KioskStatisticID, args.Value);
                return;
            }

            StatisticManager.InsertKioskStatistic(new KioskStatistics
            {
                StatisticTypeID = args.TypeID,
                StatisticObjectID = args.ObjectID,
                AccountingDate = now,
                StatisticValue = args.Value,
                StatisticCount = 1,
                NeedToSend = true
            });
        }

        public Dictionary<string, object> Variables => throw new NotSupportedException();
        public void AddServiceStatistic(ServiceStatisticType transitionFrom, int servId, int? buttonId = null, int? servGroupId = null, bool isMultiContext = false, Action<int> addedStatistic = null) => throw new NotSupportedException();
        public void AddServiceStatistic(int servId, bool isMultiContext = false, Action<int> addedStatistic = null) => throw new NotSupportedException();
        public void IncreaseNumberOfPayments(IEnumerable<int> serviceStatisticIds) => throw new NotSupportedException();
        public void AddVariable(string name, object value) => throw new NotSupportedException();
        public void RemoveVariable(string name) => throw new NotSupportedException();
        public bool HasVariable(string name, object value = null) => throw new NotSupportedException();
        public void ClearVariables() => throw new NotSupportedException();
    }
}
