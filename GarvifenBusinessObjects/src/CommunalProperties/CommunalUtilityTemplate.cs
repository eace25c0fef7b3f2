using Garvifen.BusinessObjects.CommunalProperties.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Garvifen.BusinessObjects.CommunalProperties
{
    public class CommunalUtilityTemplate
    {
        public int ServiceId { get; set; }

        public string ServiceName { get; set; }

        /// <summary>
        /// May be Name, e.g. "Internet 10 Mbs" or account number
        /// </summary>
        public string PersonalAccountNumber { get; set; }

        /// <summary>
        /// Message to display in list 
        /// </summary>
        public string Message { get; set; }

        public string HeaderText { get; set; }

        public decimal? PayAmount { get; set; }

        public decimal? FixedPrice { get; set; }

        public bool IsFixedPrice { get; set; }

        public decimal Debt { get; set; }

        public bool IsRest { get; set; }

        public bool PayAmountRequired { get; set; }

        public bool UtilityToPay { get; set; }

        public ServiceTypeIcon ServiceType { get; set; }
        
        public Dictionary<string, string> PayerInfo { get; set; }

        public string PropsStr { get; set; }

        public string PropsStrHidden { get; set; }

        public IList<Variable> Variables { get; set; }

        /// <summary>
        /// Returns the first variable with a matching name, or null. Throws if Variables is null.
        /// </summary>
        public Variable this[string varName] => Variables.FirstOrDefault(v => v.Name == varName);

        public bool ProhibitEditingOnMultipleServicesPage { get; set; }

        public IList<Commission> CommissionsOverride { get; set; }

        public long PayId { get; set; }

        public bool RequiredToPay { get; set; }

        public bool AlwaysSend { get; set; }

        /// <summary>
        /// Returns an empty string for a missing variable. The out flag lets the caller tell this
        /// apart from a variable that exists but is empty. A variable whose Value is null still
        /// throws.
        /// </summary>
        public string GetVarValue(string varName, out bool isNonExisting)
        {
            var variable = this[varName];
            isNonExisting = variable == null;

            return variable?.Value.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Starts as an empty list, so it is never null after construction.
        /// </summary>
        public List<CounterTemplate> Counters { get; set; } = new List<CounterTemplate>();
    }
}
