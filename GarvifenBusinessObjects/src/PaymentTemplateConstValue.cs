#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// One dated value of a template constant. PaymentTemplateConst holds the constant's id, not an
    /// object.
    /// </summary>
    [Serializable]
    [DataContract(Name = "PaymentTemplateConstValue", Namespace = "")]
    public class PaymentTemplateConstValue
    {
        #region Constructors

        /// <summary>
        /// Takes non-null ids here, even though the stored fields are nullable.
        /// </summary>
        public PaymentTemplateConstValue(int valueId, int paymentTemplateConst, decimal constValue, DateTime? dateFrom,
                                         DateTime? dateTo,string paymentTemplateConstDesc)
        {
            ValueId = valueId;
            PaymentTemplateConst = paymentTemplateConst;
            ConstValue = constValue;
            DateFrom = dateFrom;
            DateTo = dateTo;
            PaymentTemplateConstDesc = paymentTemplateConstDesc;
        }

        public PaymentTemplateConstValue()
        {
        }

        #endregion

        #region Properties
        [DataMember]
        int? valueId;
        [DataMember]
        int? paymentTemplateConst;
        /// <summary>
        /// Not nullable, so a value that was never set serializes as 0.
        /// </summary>
        [DataMember]
        decimal constValue;
        [DataMember]
        DateTime? dateFrom;
        [DataMember]
        DateTime? dateTo;
        [DataMember]
        string paymentTemplateConstDesc;

        public string PaymentTemplateConstDesc
        {
            get
            {
                return paymentTemplateConstDesc;
            }
            set
            {
                paymentTemplateConstDesc = value;
            }
        }

        public int? ValueId
        {
            get
            {
                return valueId;
            }
            set
            {
                valueId = value;
            }
        }

        public int? PaymentTemplateConst
        {
            get
            {
                return paymentTemplateConst;
            }
            set
            {
                paymentTemplateConst = value;
            }
        }

        public decimal ConstValue
        {
            get
            {
                return constValue;
            }
            set
            {
                constValue = value;
            }
        }

        public DateTime? DateFrom
        {
            get
            {
                return dateFrom;
            }
            set
            {
                dateFrom = value;
            }
        }

        public DateTime? DateTo
        {
            get
            {
                return dateTo;
            }
            set
            {
                dateTo = value;
            }
        }
        #endregion
    }


}
