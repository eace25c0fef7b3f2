using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// This is a line item inside a price, such as a ticket or a fee.
    /// </summary>
    public class ArticleDto
    {
        /// <summary>
        /// код
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// имя
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// цена
        /// </summary>
        [JsonProperty("price")]
        public int Price { get; set; }
    }
}
