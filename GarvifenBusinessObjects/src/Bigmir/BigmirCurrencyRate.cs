using System;
using System.Runtime.Serialization;


namespace Garvifen.BusinessObjects.Bigmir
{
    /// <summary>
    /// Serialized with an empty contract namespace, so the XML element names are exactly the field
    /// names below; renaming a private field changes the wire format.
    /// </summary>
    [DataContract(Name = "BigmirCurrencyRate", Namespace = "")]
    public class BigmirCurrencyRate
    {
        [DataMember]
        private int currencyId;
   
        [DataMember]
        private string currencyName;

        [DataMember]
        private DateTime date;

        [DataMember]
        private decimal cashBuy;
 
        [DataMember]
        private decimal cashBuyDynamic;

        [DataMember]
        private decimal cashSale;

        [DataMember]
        private decimal cashSaleDynamic;

        [DataMember]
        private decimal nbu;

        [DataMember]
        private decimal nbuDynamic;



        /// <summary>
        /// The parameterless constructor below is kept for code that builds the object and fills it
        /// through the properties.
        /// </summary>
        public BigmirCurrencyRate(int currencyId, string currencyName, DateTime date, decimal cashBuy, 
            decimal cashBuyDynamic, decimal cashSale, decimal cashSaleDynamic, decimal nbu, decimal nbuDynamic)
        {
            this.currencyId = currencyId;
            this.currencyName = currencyName;
            this.date = date;
            this.cashBuy = cashBuy;
            this.cashBuyDynamic = cashBuyDynamic;
            this.cashSale = cashSale;
            this.cashSaleDynamic = cashSaleDynamic;
            this.nbu = nbu;
            this.nbuDynamic = nbuDynamic;
        }

        public BigmirCurrencyRate()
        {
        }



        public int CurrencyId { get { return currencyId; } set { currencyId = value; } }

        public string CurrencyName { get { return currencyName; } set { currencyName = value; } }

        public DateTime Date { get { return date; } set { date = value; } }

        public decimal CashBuy { get { return cashBuy; } set { cashBuy = value; } }

        public decimal CashBuyDynamic { get { return cashBuyDynamic; } set { cashBuyDynamic = value; } }

        public decimal CashSale { get { return cashSale; } set { cashSale = value; } }

        public decimal CashSaleDynamic { get { return cashSaleDynamic; } set { cashSaleDynamic = value; } }

        public decimal Nbu { get { return nbu; } set { nbu = value; } }

        public decimal NbuDynamic { get { return nbuDynamic; } set { nbuDynamic = value; } }

        /// <summary>
        /// Shows only the name and the Nbu value, so two rates for the same currency on different
        /// dates print alike.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}: {1}", CurrencyName, Nbu);
        }

    }
}
