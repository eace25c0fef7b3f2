using System.Xml;

namespace Garvifen.BusinessObjects.Payments
{    
    /// <summary>
    /// XML for a Payment is read and written by hand; the element order is fixed and must match on
    /// both sides.
    /// </summary>
    public class SerializibleServicePayment 
    {        
        public Payment Current;

        public SerializibleServicePayment() {}

        public SerializibleServicePayment(Payment payment)
        {
            Current = payment;
        }

        /// <summary>
        /// Expects every element in this exact order, and throws on a missing or reordered one. A
        /// reused Current is overwritten field by field.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            if (Current == null)
            {
                Current = new Payment();
            }

            reader.ReadStartElement("Payment");
            reader.ReadStartElement("PayID");
            // Convert uses the thread culture, so TimeOpened below may parse differently per
            // machine, while amounts use the invariant culture.
            Current.PayID = System.Convert.ToInt64(reader.Value);
            reader.Skip();
            reader.ReadEndElement();
            reader.ReadStartElement("ServiceID");
            Current.ServiceID = System.Convert.ToInt32(reader.Value);
            reader.Skip();
            reader.ReadEndElement();
            reader.ReadStartElement("Properties");
            Current.Properties = reader.Value;
            reader.Skip();
            reader.ReadEndElement();
            reader.ReadStartElement("CashAmount");
            Current.CashAmount = ToDecimal(reader.Value);
            reader.Skip();
            reader.ReadEndElement();
            reader.ReadStartElement("PayAmount");
            Current.PayAmount = ToDecimal(reader.Value);
            reader.Skip();
            reader.ReadEndElement();
            reader.ReadStartElement("ComissionAmount");
            Current.CommAmount = ToDecimal(reader.Value);
            reader.Skip();
            reader.ReadEndElement();
            reader.ReadStartElement("TimeOpened");
            Current.TimeOpened = System.Convert.ToDateTime(reader.Value);
            reader.Skip();
            reader.ReadEndElement();
            reader.ReadEndElement();
        }

        /// <summary>
        /// Unparsable or empty amounts become 0 without an error.
        /// </summary>
        private decimal ToDecimal(string value) {
            decimal result;
            if(decimal.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result)) {
                return result;
            }
            return decimal.Zero;
        }

        public void WriteXml(XmlWriter writer) {
            // "ComissionAmount" is the wire name for CommAmount and must be kept as it is.
            writer.WriteStartElement("Payment");
            writer.WriteStartElement("PayID");
            writer.WriteValue(Current.PayID);
            writer.WriteEndElement();
            writer.WriteStartElement("ServiceID");
            writer.WriteValue(Current.ServiceID);
            writer.WriteEndElement();
            writer.WriteStartElement("Properties");
            writer.WriteValue(Current.Properties);
            writer.WriteEndElement();
            writer.WriteStartElement("CashAmount");
            writer.WriteValue(Current.CashAmount);
            writer.WriteEndElement();
            writer.WriteStartElement("PayAmount");
            writer.WriteValue(Current.PayAmount);
            writer.WriteEndElement();
            writer.WriteStartElement("ComissionAmount");
            writer.WriteValue(Current.CommAmount);
            writer.WriteEndElement();
            writer.WriteStartElement("TimeOpened");
            writer.WriteValue(Current.TimeOpened);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
