using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties.Converter
{
    public class ListOfPropertyJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Compares type names only, not full types. Any class named "Property" or "List`1"
            // matches, whatever its namespace or element type.
            return objectType.Name == typeof(List<Property>).Name || objectType.Name == "Property";
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The input must be a JSON array. Each element needs a lowercase "type" field,
            // otherwise the indexer returns null and reading it throws.
            var jArray = JArray.Load(reader);
            // 10 is only the starting capacity, not a limit.
            var targetList = new List<Property>(10);
            foreach (var token in jArray)
            {
                var discriminator = token["type"].Value<string>();
                // Unknown type names are skipped silently.
                switch (discriminator)
                {
                    case nameof(SelectProperty): targetList.Add(token.ToObject<SelectProperty>(serializer)); break;
                    case nameof(CounterProperty): targetList.Add(token.ToObject<CounterProperty>(serializer)); break;
                    case nameof(OrdersProperty): targetList.Add(token.ToObject<OrdersProperty>(serializer)); break;
                    case nameof(AddressProperty): targetList.Add(token.ToObject<AddressProperty>(serializer)); break;
                    case nameof(CardReaderProperty): targetList.Add(token.ToObject<CardReaderProperty>(serializer)); break;
                    case nameof(CountersProperty): targetList.Add(token.ToObject<CountersProperty>(serializer)); break;
                    case nameof(DateProperty): targetList.Add(token.ToObject<DateProperty>(serializer)); break;
                    case nameof(BirthDateProperty): targetList.Add(token.ToObject<BirthDateProperty>(serializer)); break;
                    case nameof(ListProperty): targetList.Add(token.ToObject<ListProperty>(serializer)); break;
                    case nameof(LogicalProperty): targetList.Add(token.ToObject<LogicalProperty>(serializer)); break;
                    case nameof(PeriodProperty): targetList.Add(token.ToObject<PeriodProperty>(serializer)); break;
                    case nameof(SimpleProperty): targetList.Add(token.ToObject<SimpleProperty>(serializer)); break;
                    case nameof(InfoProperty): targetList.Add(token.ToObject<InfoProperty>(serializer)); break;
                    case nameof(SumProperty): targetList.Add(token.ToObject<SumProperty>(serializer)); break;
                    case nameof(QrProperty): targetList.Add(token.ToObject<QrProperty>(serializer)); break;
                }
            }
            return targetList;
        }

        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes the whole object as one raw value.
            writer.WriteValue(value);
        }
    }
}
