using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// Serialized template that mirrors CommunalInfo, using template item types.
    /// </summary>
    public class CommunalTemplate
    {        
        public bool ConvertToClientServices { get; set; }

        public List<PayerInfoTemplate> PayerInfos { get; set; }
        public List<CommunalUtilityTemplate> CommunalUtilities { get; set; }
        public bool NeedEnterPeriod { get; set; }
        public bool RequiredEnterPeriod { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }
    }
}
