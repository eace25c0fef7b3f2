/*
 * Carries one language-dictionary entry for a sub item: an id, a sub name and, for each of three
 * language groups, an id, a value and a default value. Every field is a data member, and all
 * except langDictId are dropped from the output when null. langDictId is the only identity:
 * Equals, GetHashCode and CompareTo all read it, so entries that differ only in their text
 * collapse to one in hash sets and tie when sorted. ToString shows text from the ukr group only,
 * falling back from the value to the default.
 */
using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// One dictionary entry for a sub item, with a value and a default value in each of three
    /// languages. Equality and ordering use langDictId only.
    /// </summary>
    [DataContract(Name = "ServicePageLangSubParam", Namespace = "")]
    public class ServicePageLangSubParam : IComparable
    {
        /// <summary>
        /// This field lacks EmitDefaultValue = false, so an id of 0 is still written.
        /// </summary>
        [DataMember]
        [ObjectLogger(SearchKey = true)]
        private decimal langDictId;

        /// <summary>
        /// This and the fields below are omitted from output when null; a reader that finds one
        /// missing gets null, which for the nullable ids means no id rather than 0.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string subName;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private int? ukrServLangId;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string ukrServiceLangDefValue;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string ukrServiceLangValue;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private int? rusServiceLangId;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string rusServiceLangDefValue;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string rusServiceLangValue;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private int? engServiceLangId;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string engServiceLangDefValue;

        [DataMember(EmitDefaultValue = false)]
        [ObjectLogger]
        private string engServiceLangValue;

        public ServicePageLangSubParam()
        {

        }

        /// <summary>
        /// Arguments come in groups of three per language group, id first, then default value, then
        /// value; swapping a default value and a value still compiles because both are strings, so
        /// keep the order when calling.
        /// </summary>
        public ServicePageLangSubParam(decimal langDictId, string subName, int? ukrServLangId, string ukrServiceLangDefValue, string ukrServiceLangValue, int? rusServiceLangId, string rusServiceLangDefValue, string rusServiceLangValue, int? engServiceLangId, string engServiceLangDefValue, string engServiceLangValue)
        {
            this.langDictId = langDictId;
            this.subName = subName;
            // This goes through the property, which only stores the value, so the effect is the
            // same as assigning the field.
            this.UkrServLangId = ukrServLangId;
            this.ukrServiceLangDefValue = ukrServiceLangDefValue;
            this.ukrServiceLangValue = ukrServiceLangValue;
            this.rusServiceLangId = rusServiceLangId;
            this.rusServiceLangDefValue = rusServiceLangDefValue;
            this.rusServiceLangValue = rusServiceLangValue;
            this.engServiceLangId = engServiceLangId;
            this.engServiceLangDefValue = engServiceLangDefValue;
            this.engServiceLangValue = engServiceLangValue;
        }

        /// <summary>
        /// Prefers the value and falls back to the default value when the value is null or empty.
        /// This check looks only at the language group named ukr.
        /// </summary>
        public override string ToString()
        {
            // For example, value "Y" with default "X" gives "Y", while value "" with default "X"
            // gives "X". When the value is empty and the default is null, the result is null.
            return
                string.IsNullOrEmpty(ukrServiceLangValue)
                    ? UkrServiceLangDefValue
                    : UkrServiceLangValue;
        }

        #region IComparable Members

        /// <summary>
        /// The hash comes from langDictId, as Equals does.
        /// </summary>
        public override int GetHashCode()
        {
            // Decimal hash codes agree whenever the values are equal, so ids such as 2 and 2.00
            // fall into the same bucket, and Equals then matches them.
            return langDictId.GetHashCode();
        }

        public int CompareTo(object obj)
        {
            if (obj is ServicePageLangSubParam)
            {
                // The type test above has already passed, so s cannot be null here.
                ServicePageLangSubParam s = obj as ServicePageLangSubParam;
                // Decimal.CompareTo also ignores scale, so 2 and 2.00 compare as 0, in line with
                // Equals.
                return this.LangDictId.CompareTo(s.LangDictId);
            }
            // A null argument fails the is test and also throws here.
            throw new ArgumentException("Object is not a ServicePageLangSubParam");
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Decimal equality ignores scale, so 1.0 and 1 are equal ids.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            ServicePageLangSubParam item = obj as ServicePageLangSubParam;
            if (item == null)
                return false;
            // The comparison reads the field of the other object directly, so it gives the same
            // result as reading the LangDictId property.
            return this.langDictId == item.langDictId;
        }

        #endregion

        public string SubName
        {
            get
            {
                return subName;
            }
            set
            {
                subName = value;
            }
        }

        public decimal LangDictId
        {
            get
            {
                return langDictId;
            }
            set
            {
                langDictId = value;
            }
        }

        /// <summary>
        /// The constructor assigns through this setter, so any logic added here would also run
        /// during construction, unlike the other setters, whose fields the constructor assigns
        /// directly.
        /// </summary>
        public int? UkrServLangId
        {
            get
            {
                return ukrServLangId;
            }
            set
            {
                ukrServLangId = value;
            }
        }

        public string UkrServiceLangDefValue
        {
            get
            {
                return ukrServiceLangDefValue;
            }
            set
            {
                ukrServiceLangDefValue= value;
            }
        }

        public string UkrServiceLangValue
        {
            get
            {
                return ukrServiceLangValue;
            }
            set
            {
                ukrServiceLangValue = value;
            }
        }

        public int? RusServiceLangId
        {
            get
            {
                return rusServiceLangId;
            }
            set
            {
                rusServiceLangId = value;
            }
        }

        public string RusServiceLangDefValue
        {
            get
            {
                return rusServiceLangDefValue;
            }
            set
            {
                rusServiceLangDefValue = value;
            }
        }

        public string RusServiceLangValue
        {
            get
            {
                return rusServiceLangValue;
            }
            set
            {
                rusServiceLangValue = value;
            }
        }

        public int? EngServiceLangId
        {
            get
            {
                return engServiceLangId;
            }
            set
            {
                engServiceLangId = value;
            }
        }

        public string EngServiceLangDefValue
        {
            get
            {
                return engServiceLangDefValue;
            }
            set
            {
                engServiceLangDefValue = value;
            }
        }

        /// <summary>
        /// No property falls back from a value to its default; only ToString combines the two, and
        /// only for the ukr group.
        /// </summary>
        public string EngServiceLangValue
        {
            get
            {
                return engServiceLangValue;
            }
            set
            {
                engServiceLangValue = value;
            }
        }
    }
}
