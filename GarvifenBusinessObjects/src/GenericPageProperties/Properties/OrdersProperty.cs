using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Order and product list field, stored as JSON.
    /// </summary>
    public class OrdersProperty : Property
    {
        public List<OrderProducts> Value { get; set; }

        /// <summary>
        /// Required by default.
        /// </summary>
        public override bool IsRequired { get; set; } = true;

        /// <summary>
        /// The key is fixed and anything assigned to it is discarded.
        /// </summary>
        public override string Key { get => "orders_products"; set { } }

        public bool HideTotalOrdersCount { get; set; }

        /// <summary>
        /// A null list serializes to the JSON text "null".
        /// </summary>
        public override string SerializeValue()
        {
            return JsonConvert.SerializeObject(Value);
        }
        public override string GetDisplayValue()
        {
            return SerializeValue();
        }

        /// <summary>
        /// An empty or null string leaves the current list unchanged.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            if (!string.IsNullOrEmpty(val))
            {
                Value = JsonConvert.DeserializeObject<List<OrderProducts>>(val);
            }
        }

        public override string GetValue()
        {
            return SerializeValue();
        }
    }
}
