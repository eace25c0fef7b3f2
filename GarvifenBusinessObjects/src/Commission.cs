#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Garvifen.BusinessObjects.Payments;

#endregion

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Data-contract and XML shape of one commission rule row; equality, ordering and hash all key
    /// on CommissionID alone.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Commission", Namespace = "")]
    public class Commission : IComparable
    {
        #region Private Members

        [DataMember]
        decimal commId;
        [DataMember]
        int serviceId;
        [DataMember(EmitDefaultValue = false)]
        DateTime? dateFrom;
        [DataMember(EmitDefaultValue = false)]
        DateTime? dateTo;
        [DataMember(EmitDefaultValue = false)]
        DateTime? timeFrom;
        [DataMember(EmitDefaultValue = false)]
        DateTime? timeTo;
        [DataMember(EmitDefaultValue = false)]
        decimal? amountFrom;
        [DataMember(EmitDefaultValue = false)]
        decimal? amountTo;
        [DataMember(EmitDefaultValue = false)]
        decimal? commRate;
        [DataMember(EmitDefaultValue = false)]
        decimal? commSum;
        [DataMember(EmitDefaultValue = false)]
        decimal? commMin;
        [DataMember(EmitDefaultValue = false)]
        decimal? commMax;
        [DataMember(EmitDefaultValue = false)]
        bool? roundLeft;
        [DataMember(EmitDefaultValue = false)]
        bool? roundRight;
        [DataMember(EmitDefaultValue = false)]
        decimal? roundGrain;
        /// <summary>
        /// Serialized as PayMethodId so the wire name matches the public property, while the field
        /// stays nullable to tell "absent" from zero.
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "PayMethodId")]
        [XmlElement("PayMethodId")]
        int? _payMethodId;

        #endregion

        #region Constructors

        public Commission()
        {
        }

        /// <summary>
        /// Date and time windows and the payment method are not set here; they stay null until
        /// assigned.
        /// </summary>
        public Commission(decimal commId, int serviceId, decimal? amountFrom, decimal? amountTo, decimal? commRate,
                          decimal? commSum, decimal? commMin, decimal? commMax, bool? roundLeft, bool? roundRight, decimal? roundGrain)
        {
            this.commId = commId;
            this.serviceId = serviceId;
            this.amountFrom = amountFrom;
            this.amountTo = amountTo;
            this.commRate = commRate;
            this.commSum = commSum;
            this.commMin = commMin;
            this.commMax = commMax;
            this.roundLeft = roundLeft;
            this.roundRight = roundRight;
            this.roundGrain = roundGrain;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by CommissionID only; comparing with null or a non-Commission throws
        /// ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Commission)
            {
                Commission c = obj as Commission;
                return commId.CompareTo(c.CommissionID);
            }
            else
                throw new ArgumentException("Object is not a Commission");
        }

        #endregion

        #region Support

        /// <summary>
        /// Hashes the id alone, so two distinct instances with equal ids hash alike, matching
        /// Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // The decimal's own hash covers fractional ids and ids outside the int range.
            return commId.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null)
            {
                return false;
            }

            //	!! It's downcasting.
            Commission c = obj as Commission;
            if ((object) c == null)
            {
                return false;
            }
            // Only CommissionID decides equality; all rate, range and rounding fields are ignored.
            return (commId == c.CommissionID);
        }

        #endregion

        public decimal CommissionID
        {
            get { return commId; }
            set { commId = value; }
        }

        public int ServiceID
        {
            get { return serviceId; }
            set { serviceId = value; }
        }

        public DateTime? DateFrom
        {
            get { return dateFrom; }
            set { dateFrom = value; }
        }

        public DateTime? DateTo
        {
            get { return dateTo; }
            set { dateTo = value; }
        }

        public DateTime? TimeFrom
        {
            get { return timeFrom; }
            set { timeFrom = value; }
        }

        public DateTime? TimeTo
        {
            get { return timeTo; }
            set { timeTo = value; }
        }

        public decimal? AmountFrom
        {
            get { return amountFrom; }
            set { amountFrom = value; }
        }

        public decimal? AmountTo
        {
            get { return amountTo; }
            set { amountTo = value; }
        }

        public decimal? CommissionRate
        {
            get { return commRate; }
            set { commRate = value; }
        }

        public decimal? CommissionSum
        {
            get { return commSum; }
            set { commSum = value; }
        }

        public decimal? CommissionMin
        {
            get { return commMin; }
            set { commMin = value; }
        }

        public decimal? CommissionMax
        {
            get { return commMax; }
            set { commMax = value; }
        }

        public bool? RoundLeft
        {
            get { return roundLeft; }
            set { roundLeft = value; }
        }

        public bool? RoundRight
        {
            get { return roundRight; }
            set { roundRight = value; }
        }

        public decimal? RoundGrain
        {
            get { return roundGrain; }
            set { roundGrain = value; }
        }

        [DataMember(EmitDefaultValue = false, Name = "PaymentMethod")]
        [XmlElement("PaymentMethodName")]
        public PaymentMethod PaymentMethodEnum { get; set; }

        /// <summary>
        /// Resolution order: an explicitly set value, then PayMethodId, then the PaymentMethod enum
        /// mapping. The first read caches the result, so later changes to PayMethodId or
        /// PaymentMethodEnum are not seen.
        /// </summary>
        [XmlElement("PaymentMethod")]
        public int PaymentMethod
        {
            get
            {
                if (_paymentMethod.HasValue)
                {
                    return _paymentMethod.Value;
                }
                if (_payMethodId.HasValue)
                {
                    _paymentMethod = _payMethodId.Value;
                    return _paymentMethod.Value;
                }

                _paymentMethod = PaymentMethodEnum.GetId();
                return _paymentMethod.Value;

            }
            set { _paymentMethod = value; }
        }

        /// <summary>
        /// Cache behind PaymentMethod; null means not resolved yet. It carries no serialization
        /// attribute.
        /// </summary>
        int? _paymentMethod;

        /// <summary>
        /// Reports 0 when no id is present, so 0 cannot be told apart from "not set".
        /// </summary>
        public int PayMethodId
        {
            get
            {
                if (_payMethodId == null)
                {
                    return 0;
                }
                return _payMethodId.Value;
            }
            set { _payMethodId = value; }
        }

        /// <summary>
        /// Example output: "12:3 1.00 - 50.00, 10-1000"; null bounds print as empty text.
        /// </summary>
        public override string ToString()
        {
            return
                $"{CommissionID}:{PayMethodId} {CommissionMin} - {CommissionMax}, {AmountFrom}-{AmountTo}";
        }
    }

}
