namespace Interfaces.Statistic
{
    using System;
    using System.Collections.Generic;
    using Garvifen.BusinessObjects.Statistic;
    
    /// <summary>
    /// Collects usage statistics and named variables that are attached to them.
    /// </summary>
    public interface IStatisticAccounter
    {
        /// <summary>
        /// value defaults to 0 for event types that carry no value.
        /// </summary>
        void Add(StatisticTypes type, int objectId, decimal value = 0);

        void Add(StatisticEventArgs args);

        Dictionary<string, object> Variables { get; }

        /// <summary>
        /// addedStatistic receives the id of the new record; it feeds IncreaseNumberOfPayments.
        /// </summary>
        void AddServiceStatistic(
            ServiceStatisticType transitionFrom, 
            int servId,
            int? buttonId = null, 
            int? servGroupId = null,
            bool isMultiContext = false,
            Action<int> addedStatistic = null);

        void AddServiceStatistic(int servId, bool isMultiContext = false, Action<int> addedStatistic = null);

        void AddVariable(string name, object value);

        void RemoveVariable(string name);

        /// <summary>
        /// With value null, the check tests only whether the name exists.
        /// </summary>
        bool HasVariable(string name, object value = null);

        void ClearVariables();

        void IncreaseNumberOfPayments(IEnumerable<int> serviceStatisticIds);
    }
}
