using System.Collections.Generic;

namespace Garvifen.BusinessObjects.CommunalProperties
{
    /// <summary>
    /// Data for a page where the user picks one SelectValue.
    /// </summary>
    public class SelectValuePageData
    {
        public string Header { get; set; }

        public string Title { get; set; }

        public string SelectValueKey { get; set; }

        public InputIcon InputIcon { get; set; }

        public List<SelectValue> SelectValues { get; set; }
    }
}
