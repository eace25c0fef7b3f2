namespace Garvifen.BusinessObjects.GenericPageProperties
{
    /// <summary>
    /// Key and value pair used for live field values and list items.
    /// </summary>
    public class LiveValue
    {
        /// <summary>
        /// The parameterless constructor is needed to deserialize this type.
        /// </summary>
        public LiveValue() { }
        public LiveValue(string key, string val)
        {
            Key = key;
            Val = val;
        }
        public string Key { get; set; }
        public string Val { get; set; }
    }
}
