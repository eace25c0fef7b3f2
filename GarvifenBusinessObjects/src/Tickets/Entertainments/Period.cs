using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// This groups entertainments under one date range and description.
    /// </summary>
    [DataContract(Name = "Period", Namespace = "")]
    public class Period
    {
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime StartDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime EndDate { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Entertainment[] Entertainments { get; set; }

        /// <summary>
        /// For example, "Summer - 3". A null array shows as 0.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", Description, Entertainments != null ? Entertainments.Count() : 0);
        }
    }
}
