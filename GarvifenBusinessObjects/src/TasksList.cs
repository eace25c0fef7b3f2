/*
 * Carries one background task row as a data contract: the private fields marked DataMember are
 * what gets serialized, and the public properties only wrap them. TaskId is the one key for
 * ordering, equality and hashing, while the payment, kiosk, user, merchant, service and error
 * fields ride along untouched. A row made by Copy still equals its source, because it keeps the
 * same TaskId.
 */
#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// One row of a background task list. Identity and ordering key on TaskId.
    /// </summary>
    [DataContract(Name = "TasksList", Namespace = "")]
    public class TasksList : IComparable
    {
        #region Constructors
        public TasksList()
        {
        }

        /// <summary>
        /// Every field is taken straight from its argument with no checks, so any of them may be
        /// null.
        /// </summary>
        public TasksList(decimal? taskId, string taskTypeName, string taskStatusName, long? payId, int? kioskId,
                         string userName, string merchantName, string errorMessage, DateTime? regDate, decimal? cashAmount,
                         string flashpayId, int? servId,string servName)
        {
            _taskId = taskId;
            _taskTypeName = taskTypeName;
            _taskStatusName = taskStatusName;
            _payId = payId;
            _kioskId = kioskId;
            _userName = userName;
            _merchantName = merchantName;
            _errorMessage = errorMessage;
            _regDate = regDate;
            _cashAmount = cashAmount;
            _flashpayId = flashpayId;
            _servId = servId;
            _servName = servName;
        }
        #endregion
        #region Private fields
        /// <summary>
        /// No Name is given on these DataMember attributes, so each field's own name, underscore
        /// included, is its wire name, and renaming a field changes the contract.
        /// </summary>
        [DataMember]
        decimal? _taskId;
        /// <summary>
        /// An attribute on a multi-field declaration applies to each declared field, so both names
        /// here are serialized.
        /// </summary>
        [DataMember]
        string _taskTypeName, _taskStatusName;
        [DataMember]
        long? _payId;
        [DataMember]
        int? _kioskId;
        [DataMember]
        string _userName, _merchantName, _errorMessage;
        [DataMember]
        DateTime? _regDate;
        [DataMember]
        decimal? _cashAmount;
        [DataMember]
        string _flashpayId;
        [DataMember]
        int? _servId;
        [DataMember]
        string _servName;
        #endregion

        /// <summary>
        /// Returns null when no task type name is set.
        /// </summary>
        public override string ToString()
        {
            return _taskTypeName;
        }

        #region IComparable Members

        /// <summary>
        /// Orders by TaskId; rows without an id sort before rows with an id.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is TasksList)
            {
                TasksList c = obj as TasksList;

                // Both ids present: plain decimal comparison, so TaskId 5 against 7 gives a
                // negative result.
                if (_taskId.HasValue && c._taskId.HasValue)
                    return _taskId.Value.CompareTo(c._taskId);
            
                // Reached when either id is null. Nullable.Compare ranks null below any value and
                // returns 0 for two nulls, so null against 7 is negative.
                return Nullable.Compare(_taskId, c._taskId);
            }
            
            // A null argument also lands here, because the is test fails for null.
            throw new ArgumentException(@"Object is not a TasksList");
        }

        #endregion

        /// <summary>
        /// Hashes on TaskId, matching Equals, so equal rows land in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            // A null id hashes to 0, so all id-less rows share one bucket, in line with Equals
            // treating them as equal.
            return _taskId.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null)
            {
                return false;
            }
            //	!! It's downcasting.
            var c = obj as TasksList;
            // Two rows whose TaskId is null both compare equal.
            return c != null && (_taskId == c._taskId);
        }

        /// <summary>
        /// Shallow copy. All fields are values or immutable strings, so the copy is fully
        /// independent.
        /// </summary>
        public TasksList Copy()
        {
            return MemberwiseClone() as TasksList;
        }

        #region Properties
        public string TaskTypeName
        {
            get { return _taskTypeName; }
            set { _taskTypeName = value; }
        }

        /// <summary>
        /// Changing TaskId changes Equals and GetHashCode, so a row must not be re-keyed while it
        /// sits in a hash-based collection.
        /// </summary>
        public decimal? TaskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        } 
        
        public decimal? CashAmount
        {
            get { return _cashAmount; }
            set { _cashAmount = value; }
        } 
 
        public string TaskStatusName
        {
            get { return _taskStatusName; }
            set { _taskStatusName = value; }
        } 
        
        public long? PayId
        {
            get { return _payId; }
            set { _payId = value; }
        } 
        
        public int? KioskId
        {
            get { return _kioskId; }
            set { _kioskId = value; }
        } 
        
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        } 
        
        public string MerchantName
        {
            get { return _merchantName; }
            set { _merchantName = value; }
        } 
       
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        } 
       
        public DateTime? RegDate
        {
            get { return _regDate; }
            set { _regDate = value; }
        } 

        public string FlashpayId
        {
            get { return _flashpayId; }
            set { _flashpayId = value; }
        }

        public int? ServId
        {
            get { return _servId; }
            set { _servId = value; }
        }

        public string ServName
        {
            get { return _servName; }
            set { _servName = value; }
        }
        #endregion
    }
}
