using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Client
{
    /// <summary>
    /// One saved payment inside a template, mapped onto IClientServiceConvertible.
    /// </summary>
    public class ClientTemplateDetails : IClientServiceConvertible
    {
        public int ClientTemplateDetailsId { get; set; }
        public int ClientTemplateId { get; set; }
        public int ServId { get; set; }
        public decimal Amount { get; set; }
        public string Data { get; set; }
        public string ServiceName { get; set; }
        public string ImageUrl { get; set; }
        public bool? AllowPay { get; set; }
        public bool ProhibitEditingOnMultipleServicesPage { get; set; }

        #region IClientServiceConvertible members

        /// <summary>
        /// Mirrors ServId and is kept out of JSON.
        /// </summary>
        [JsonIgnore]
        public int ServiceId
        {
            get
            {
                return this.ServId;
            }
        }

        /// <summary>
        /// Exposes Amount as a nullable pay amount; it is never null here.
        /// </summary>
        [JsonIgnore]
        public decimal? PayAmount
        {
            get { return this.Amount; }
        }

        [JsonIgnore]
        public string PropsStr
        {
            // Data holds the stored props string as is.
            get { return this.Data; }
        }

        /// <summary>
        /// This property has no JsonIgnore, so serializers write an empty "PropsStrHidden" field.
        /// </summary>
        public string PropsStrHidden
        {
            get { return string.Empty; }
        }

        [JsonIgnore]
        public IList<BusinessObjects.Variable> Variables { get; set; }

        /// <summary>
        /// Serialized, while Variables above is not.
        /// </summary>
        public IList<BusinessObjects.Commission> CommissionsOverride { get; set; }
        public long PayId { get; set; }

        #endregion
    }
}
