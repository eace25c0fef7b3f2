using System;
using System.Collections.Generic;
using System.Linq;

namespace Garvifen.BusinessObjects.Ad
{
    /// <summary>
    /// An ad campaign with a date range, tags and service targeting.
    /// </summary>
    public class TerminalAd
    {
        public int AdId { get; set; }
        public System.DateTime DateFrom { get; set; }
        public System.DateTime DateTo { get; set; }
        public long NumberOfShowing { get; set; }
        public bool IsActive { get; set; }
        public string Tags { get; set; }
        public List<string> TagsList
        {
            // Splits on ';' and drops empty parts and parts that are a single space. For "a; ;b"
            // the result is ["a","b"], and null gives an empty list.
            get { return Tags?.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Where(x => x != " ")?.ToList() ?? new List<string>(); }
        }
        /// <summary>
        /// ServiceIds
        /// </summary>
        public List<int> Services { get; set; } = new List<int>();
        /// <summary>
        /// Процессинговые услуги, для которых не распространяется реклама на других терминалах.
        /// </summary>
        public List<int> ExceptableServices { get; set; } = new List<int>();
        /// <summary>
        /// Starts as empty lists so callers can add items without a null check.
        /// </summary>
        public List<AdData> Data { get; set; } = new List<AdData>();
        /// <summary>
        /// Defaults to false, unlike the default in UpdateTerminalAdCommand.
        /// </summary>
        public bool NeedDeactivateCurrentTerminalAds { get; set; } = false;

    }
}
