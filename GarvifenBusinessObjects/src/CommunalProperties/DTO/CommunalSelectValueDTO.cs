namespace Garvifen.BusinessObjects.CommunalProperties.DTO
{
    public class CommunalSelectValueDTO
    {
        public string Key { get; set; }
        public string SelectValueKey { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Gives "key|value", the same format that ListProperty parses.
        /// </summary>
        public override string ToString() => Key + "|" + Value;
    }
}
