namespace Garvifen.BusinessObjects.PlayList
{
    public class PlayListItem
    {
        public int PlayListId { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// Both are nullable; null means the value is not set for this item.
        /// </summary>
        public int? ImageDisplayDuration { get; set; }
        public int? SortOrder { get; set; }
    }
}
