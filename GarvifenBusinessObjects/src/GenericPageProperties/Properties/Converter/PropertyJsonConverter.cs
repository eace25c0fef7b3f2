using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties.Converter
{
    public class PropertyJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.Name == typeof(Property).Name;
        }
  
        /// <summary>
        /// The type field may be spelled "type" or "Type". A missing field throws, and so does any
        /// name not listed below.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jObject = JToken.Load(reader);
            var type = jObject["type"] ?? jObject["Type"];
            if (type == null)
                throw new NotSupportedException($"Invalid type");
            
            switch (type.Value<string>())
            {
                case nameof(AddressProperty): return  Create<AddressProperty>(jObject.CreateReader(), serializer);
                case nameof(CardReaderProperty): return Create<CardReaderProperty>(jObject.CreateReader(), serializer);
                case nameof(CountersProperty): return Create<CountersProperty>(jObject.CreateReader(), serializer);
                case nameof(DateProperty): return Create<DateProperty>(jObject.CreateReader(), serializer); 
                case nameof(BirthDateProperty): return Create<BirthDateProperty>(jObject.CreateReader(), serializer);
                case nameof(ListProperty): return Create<ListProperty>(jObject.CreateReader(), serializer);
                case nameof(LogicalProperty): return Create<LogicalProperty>(jObject.CreateReader(), serializer);
                case nameof(PeriodProperty): return Create<PeriodProperty>(jObject.CreateReader(), serializer);
                case nameof(SimpleProperty): return Create<SimpleProperty>(jObject.CreateReader(), serializer);
                case nameof(InfoProperty): return Create<InfoProperty>(jObject.CreateReader(), serializer);
                case nameof(SumProperty): return Create<SumProperty>(jObject.CreateReader(), serializer);
                case nameof(SelectProperty): return Create<SelectProperty>(jObject.CreateReader(), serializer);
                case nameof(CounterProperty): return Create<CounterProperty>(jObject.CreateReader(), serializer);
                case nameof(OrdersProperty): return Create<OrdersProperty>(jObject.CreateReader(), serializer);
                case nameof(QrProperty): return Create<QrProperty>(jObject.CreateReader(), serializer);
            }
             
            throw new NotSupportedException($"{type.Value<string>()} is not supported");
        }

        /// <summary>
        /// Populate is used instead of Deserialize so this converter is not called again on the
        /// same token, which would loop forever.
        /// </summary>
        private static Property Create<T>(JsonReader reader, JsonSerializer serializer)  where T : Property, new()
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

          
            T target = new T();
            serializer.Populate(reader, target);
            return target;
        }

        /// <summary>
        /// Writing falls back to default serialization, which emits the Type property that reading
        /// depends on.
        /// </summary>
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
      
    }
}
