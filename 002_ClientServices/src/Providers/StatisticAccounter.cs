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

        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>();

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

        public void AddServiceStatistic(ServiceStatisticType transitionFrom, int servId, int? buttonId = null, int? servGroupId = null, bool isMultiContext = false, Action<int> addedStatistic = null)
        {
            var id = StatisticManager.AddServiceStatistic(transitionFrom, servId, buttonId, servGroupId, isMultiContext);
            addedStatistic?.Invoke(id);
        }

        /// <summary>
        /// A service opened from the main menu.
        /// </summary>
        public void AddServiceStatistic(int servId, bool isMultiContext = false, Action<int> addedStatistic = null)
        {
            AddServiceStatistic(ServiceStatisticType.FromMainMenu, servId, null, null, isMultiContext, addedStatistic);
        }

        public void IncreaseNumberOfPayments(IEnumerable<int> serviceStatisticIds)
        {
            StatisticManager.IncreaseNumberOfPayments(serviceStatisticIds);
        }

        public void AddVariable(string name, object value)
        {
            lock (Variables)
                Variables[name] = value;
        }

        public void RemoveVariable(string name)
        {
            lock (Variables)
                Variables.Remove(name);
        }

        public bool HasVariable(string name, object value = null)
        {
            lock (Variables)
            {
                object stored;
                return Variables.TryGetValue(name, out stored) && (value == null || Equals(stored, value));
            }
        }

        public void ClearVariables()
        {
            lock (Variables)
                Variables.Clear();
        }
    }
}
