using Newtonsoft.Json;
using Garvifen.BusinessObjects.GenericPageProperties.Properties.Converter;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Reading picks the concrete subclass from the "type" field. The XmlInclude list names only
    /// three subclasses, so XML serialization of the others depends on the serializer being given
    /// them some other way.
    /// </summary>
    [JsonConverter(typeof(PropertyJsonConverter))]
    [XmlInclude(typeof(SimpleProperty))]
    [XmlInclude(typeof(BirthDateProperty))]
    [XmlInclude(typeof(QrProperty))]
    public abstract class Property
    {
        /// <summary>
        /// This is the runtime class name, which the JSON converters read back as the type
        /// discriminator.
        /// </summary>
        public string Type => GetType().Name;
        public virtual string Key { get; set; }
        public string DisplayValue { get; set; }
        public bool IsAutoProcced { get; set; } = true;
        public string DetailedDescription { get; set; }
        public virtual bool IsRequired { get; set; }
        public bool IsComplete { get; set; }
        public bool IsReadonly { get; set; }
        public abstract string SerializeValue();
        public abstract string GetDisplayValue();
        public abstract string GetValue();
        public abstract void DeserializeValue(string val);

        /// <summary>
        /// Gives the same text as SerializeValue, so it may be null.
        /// </summary>
        public override string ToString() => SerializeValue();
    }
}
