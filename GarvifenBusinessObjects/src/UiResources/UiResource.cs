using System;
using Garvifen.BusinessObjects.Media;

namespace Garvifen.BusinessObjects.UiResources
{
    /// <summary>
    /// Screen resource bound to a key and skin; the time bounds are optional.
    /// </summary>
    public class UiResource
    {
        public int Id { get; set; } 

        public string Key { get; set; }

        public int MultimediaId { get; set; }

        public Multimedia Multimedia { get; set; }

        public DateTime? TimeFrom { get; set; }

        public DateTime? TimeTo { get; set; }

        public String SkinName { get; set; }
    }
}
