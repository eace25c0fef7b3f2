using System.Collections.Generic;

namespace Garvifen.BusinessObjects.GenericPageProperties.Responses
{
    /// <summary>
    /// Live values returned for the field named by OwnerKey.
    /// </summary>
    public class RetrieveLiveValuesResponse
    {
        public string OwnerKey { get; set; }
        public List<LiveValue> Values { get; set; }
    }
}
