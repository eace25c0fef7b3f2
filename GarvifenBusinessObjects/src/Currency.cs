using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Carries both DataContract and Serializable, so both the contract serializer and the
    /// formatter-based serializers can handle it.
    /// </summary>
    [DataContract(Name = "Currency", Namespace = "")]
    [Serializable()]
    public class Currency : IComparable
    {
        [DataMember]
        [ObjectLogger(SearchKey = true)]
        private int currencyId;

        [DataMember(EmitDefaultValue = false)]
        private string currencyName;

        [DataMember(EmitDefaultValue = false)]
        private string currencyShortName;

        public Currency()
        {
        }

        public Currency(int currencyId, string currencyName, string currencyShortName)
        {
            this.currencyId = currencyId;
            this.currencyName = currencyName;
            this.currencyShortName = currencyShortName;
        }

        /// <summary>
        /// Returns null when no short name is set.
        /// </summary>
        public override string ToString()
        {
            return currencyShortName;
        }

        /// <summary>
        /// Orders by currencyId only. A null argument or a non-Currency argument throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Currency)
            {
                Currency c = obj as Currency;
                return currencyId.CompareTo(c.CurrencyID);
            }

            throw new System.ArgumentException("Object is not a Currency");
        }

        /// <summary>
        /// Equality and hash use only currencyId, so two instances with the same id but different
        /// names are treated as equal.
        /// </summary>
        public override int GetHashCode()
        {
            return currencyId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            Currency c = obj as Currency;
            if (c == null)
            {
                return false;
            }

            return currencyId == c.currencyId;
        }

        public int CurrencyID
        {
            get
            {
                return currencyId;
            }
            set
            {
                currencyId = value;
            }
        }

        public string CurrencyName
        {
            get
            {
                return currencyName;
            }
            set
            {
                currencyName = value;
            }
        }

        public string CurrencyShortName
        {
            get
            {
                return currencyShortName;
            }
            set
            {
                currencyShortName = value;
            }
        }
    }
}
