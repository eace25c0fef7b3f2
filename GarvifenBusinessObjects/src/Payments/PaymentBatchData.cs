using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    [DataContract(Name = "PaymentBatchData", Namespace = "")]
    public class PaymentBatchData : IComparable
    {
        [DataMember] private long _paymentBatchDataId;
        [DataMember] private long _paymentBatchId;
        [DataMember] private int _servId;
        [DataMember] private decimal _amount;
        [DataMember] private string _data;
        [DataMember] private DateTime _regDate;
        [DataMember] private int _finSystemId;
        /// <summary>
        /// The nullable flags are omitted when null, so "not known" stays distinct from false.
        /// </summary>
        [DataMember(EmitDefaultValue = false)] private bool? _isPaidBefore;
        [DataMember(EmitDefaultValue = false)] private bool? _needEnterEmail;
        [DataMember(EmitDefaultValue = false)] private long? _lastPayId;

        public PaymentBatchData() { }

        /// <summary>
        /// FinSystemId and the nullable flags are left at their defaults.
        /// </summary>
        public PaymentBatchData(long paymentBatchDataId, long paymentBatchId, int servId, decimal amount, string data, DateTime regDate)
        {
            this._paymentBatchDataId = paymentBatchDataId;
            this._paymentBatchId = paymentBatchId;
            this._servId = servId;
            this._amount = amount;
            this._data = data;
            this._regDate = regDate;
        }

        public override string ToString()
        {
            return PaymentBatchDataId.ToString();
        }

        public int CompareTo(object obj)
        {
            if (obj is PaymentBatchData t)
            {
                return PaymentBatchDataId.CompareTo(t.PaymentBatchDataId);
            }
            // The message says Payment but applies to this type; null also throws.
            throw new ArgumentException("Object is not a Payment");
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            PaymentBatchData p = obj as PaymentBatchData;
            if ((object)p == null) return false;
            // Equality is by PaymentBatchDataId.
            return PaymentBatchDataId == p.PaymentBatchDataId;
        }

        public override int GetHashCode()
        {
            // The hash uses the batch id, not the row id that Equals compares. It stays
            // consistent, because equal rows share a batch, but every row in one batch lands in
            // the same bucket.
            return (int)PaymentBatchId;
        }

        public long PaymentBatchDataId
        {
            get { return this._paymentBatchDataId; }
            set { this._paymentBatchDataId = value; }
        }

        public long PaymentBatchId
        {
            get { return this._paymentBatchId; }
            set { this._paymentBatchId = value; }
        }

        public int ServId
        {
            get { return this._servId; }
            set { this._servId = value; }
        }

        public decimal Amount
        {
            get { return this._amount; }
            set { this._amount = value; }
        }

        public string Data
        {
            get { return this._data; }
            set { this._data = value; }
        }

        public DateTime RegDate
        {
            get { return this._regDate; }
            set { this._regDate = value; }
        }

        public int FinSystemId
        {
            get { return _finSystemId; }
            set { _finSystemId = value; }
        }

        public bool? IsPaidBefore
        {
            get { return _isPaidBefore; }
            set { _isPaidBefore = value; }
        }

        public bool? NeedEnterEmail
        {
            get { return _needEnterEmail; }
            set { _needEnterEmail = value; }
        }

        public long? LastPayId
        {
            get { return _lastPayId; }
            set { _lastPayId = value; }
        }
    }
}
