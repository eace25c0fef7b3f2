using System.Collections.Generic;

namespace Garvifen.BusinessObjects.GenericPageProperties
{
    /// <summary>
    /// A service the client can pick on a generic page, with its price.
    /// </summary>
    public class GenericServiceItem
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal Price { get; set; }
    }

    /// <summary>
    /// Service list and the input masks for the field that selects a service.
    /// </summary>
    public class GenericServiceItems
    {
        public List<GenericServiceItem> Items { get; set; }
        /// <summary>
        /// Key of the item currently chosen from Items.
        /// </summary>
        public string SelectedServiceKey { get; set; }

        /// <summary>
        /// Masks and the length limit for the input field; null means no limit is set.
        /// </summary>
        public string FullMask { get; set; }
        public int? MaxChars { get; set; }
        public string ProcessMask { get; set; }
        public string CompleteMask { get; set; }
        public int? InputLabelUid { get; set; }
        public int? InputTagUid { get; set; }
    }
}
