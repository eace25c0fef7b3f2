namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// One option in a select list, grouped by SelectValueKey.
    /// </summary>
    public class SelectValue
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public string SelectValueKey { get; set; }
    }
}
