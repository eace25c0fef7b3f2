using System;
using System.Globalization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Payment fields arranged in a fixed order to build the text a payment signature is computed
    /// over.
    /// </summary>
    public class PaymentSignSnapshot
    {
        public PaymentSignSnapshot() { }

        public PaymentSignSnapshot(Payment payment) {
            PayId = payment.Id;
            ServId = payment.ServiceID;
            AccountNum = payment.Properties;
            CashAmount = payment.CashAmount;
            PayAmount = payment.PayAmount;
            ClientCommAmount = payment.CommAmount;
            // A missing kiosk id is written as 0, so null and 0 yield the same text.
            KioskId = payment.KioskId ?? 0;
            OpenTime = payment.TimeOpened;
        }

        public long PayId { get; set; }
        public int ServId { get; set; }
        public string AccountNum { get; set; }
        public decimal CashAmount { get; set; }
        public decimal PayAmount { get; set; }
        public decimal ClientCommAmount { get; set; }
        public int KioskId { get; set; }
        public DateTime OpenTime { get; set; }

        /// <summary>
        /// The field order is part of the signature text and must not change. Amounts use "N2", for
        /// example 1234.5 becomes "1,234.50", with a comma group separator. Example:
        /// "10;5;0;acc=1;1,234.50;1,200.00;34.50;01.02.2020 13:05:00". The date uses the thread
        /// culture's separators.
        /// </summary>
        public override string ToString() {
            return string.Format("{0};{1};{2};{3};{4};{5};{6};{7:dd.MM.yyyy HH:mm:ss}",
                PayId, ServId, KioskId, AccountNum,
                CashAmount.ToString("N2", CultureInfo.CreateSpecificCulture("en-EN")),
                PayAmount.ToString("N2", CultureInfo.CreateSpecificCulture("en-EN")),
                ClientCommAmount.ToString("N2", CultureInfo.CreateSpecificCulture("en-EN")),
                OpenTime);
        }
    }
}
