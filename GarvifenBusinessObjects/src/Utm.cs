using System;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Marked only Serializable with no DataContract, so the contract serializer writes its backing
    /// fields inside InValidateArgs.
    /// </summary>
    [Serializable]
    public class Utm
    {
        public string UtmSource { get; set; }
        public string UtmMedium { get; set; }
        public string UtmCampaign { get; set; }
        public string UtmTerm { get; set; }
        public string UtmContent { get; set; }
    }
}
