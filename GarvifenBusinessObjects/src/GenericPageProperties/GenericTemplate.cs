using Garvifen.BusinessObjects.GenericPageProperties.Properties;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.GenericPageProperties
{
    /// <summary>
    /// Set of form fields that make up a generic page.
    /// </summary>
    public class GenericTemplate
    {
        public IEnumerable<Property> Properties { get; set; }

        public bool HideHeader { get; set; }
    }
}
