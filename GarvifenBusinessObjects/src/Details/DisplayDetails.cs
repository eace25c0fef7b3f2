namespace Garvifen.BusinessObjects.Details
{
    public class DisplayDetails
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public int? SortOrder { get; set; }
        public int? Uid { get; set; }

        public string DisplayKey { get; set; }
        public bool? ShowOnlyOnFullDetails { get; set; }
         
        public DisplayDetails(string key, string value, int? sortOrder = null, string displayKey = null, int? uid = null, bool? showOnlyOnFullDetails = null)
        {
            Key = key;
            Value = value;
            SortOrder = sortOrder;
            DisplayKey = displayKey;
            Uid = uid;
            ShowOnlyOnFullDetails = showOnlyOnFullDetails;
        }

        /// <summary>
        /// Uses the variable's own value when none is given. If that value is null, ToString
        /// throws.
        /// </summary>
        public DisplayDetails(Variable variable, string value = null)
        {
            Key = variable.Name;
            Value = value ?? variable.Value.ToString();
            SortOrder = variable.SortOrder;
            DisplayKey = variable.KeyDislayValue;
            Uid = variable.Uid;
            ShowOnlyOnFullDetails = variable.ShowOnlyOnFullDetails;
        }
    }
}
