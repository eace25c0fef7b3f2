using System.Collections.Generic;

namespace Garvifen.BusinessObjects.CommunalProperties.DTO
{
    /// <summary>
    /// Template form of SelectValuePageData.
    /// </summary>
    public class CommunalSelectValuePageTemplate
    {
        public string Header { get; set; }

        public string Title { get; set; }

        public string SelectValueKey { get; set; }

        public InputIcon InputIcon { get; set; }

        public List<CommunalSelectValueDTO> SelectValues { get; set; }
    }
}
