using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// Runtime form of a utility bill, built from CommunalTemplate.
    /// </summary>
    public class CommunalInfo
    {
        public bool ConvertToClientServices { get; set; }

        public List<PayerInfo> PayerInfos { get; set; }
        public List<CommunalUtility> CommunalUtilities { get; set; }
        public bool NeedEnterPeriod { get; set; }
        public bool RequiredEnterPeriod { get; set; }
        public DateTime? DateFrom { get; set; }
        public DateTime? DateTo { get; set; }

    }
}
