/*
 * Turns an XML element into a name, section and text value for migrating stored data; one
 * constructor reads the name from a name attribute, the other from the element's tag.
 */
using System;
using System.Xml.Linq;

namespace LocalStorage
{
    class StorageMigrateDataItem
    {
        public StorageMigrateDataItem(XElement el)
        {
            var nameAtt = el.Attribute("name");

            // A missing name attribute gives an empty Name rather than null.
            Name = nameAtt != null ? nameAtt.Value : string.Empty;
            Section = el.Name.LocalName;
            // XElement.Value joins the text of the element and all its descendants.
            Value = el.Value;
        }

        public StorageMigrateDataItem(XElement el, string section)
        {
            Name = el.Name.LocalName;
            Section = section;
            Value = el.Value;
        }

        public string Name { get; set; }
        public string Section { get; set; }
        public string Value { get; set; }

        public override string ToString()
        {
            // For name a, section b and value c this gives "a (b) => c".
            return string.Format("{0} ({1}) => {2}", Name, Section, Value);
        }

    }
}
