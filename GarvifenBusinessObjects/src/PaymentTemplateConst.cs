#region Using Directives

using System;
using System.Runtime.Serialization;

#endregion

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// A named constant used by payment templates. The contract name is PaymentTemlateConst,
    /// spelled as it stands, and a rename would break peers that expect it.
    /// </summary>
    [Serializable]
    [DataContract(Name = "PaymentTemlateConst", Namespace = "")]
    public class PaymentTemplateConst
    {
        #region Constructors
        public PaymentTemplateConst(int constantId, string constantName, string constantDesc)
        {
            ConstantId = constantId;
            ConstantName = constantName;
            ConstantDesc = constantDesc;
        }

        public PaymentTemplateConst()
        {
        }

        #endregion
        #region Properties
        [DataMember]
        int? constantId;

        [DataMember]
        string constantName;

        [DataMember]
        string constantDesc;

        public override string ToString()
        {
            return ConstantName;
        }


        public int? ConstantId
        {
            get
            {
                return constantId;
            }
            set
            {
                constantId = value;
            }
        }

        public string ConstantName
        {
            get
            {
                return constantName;
            }
            set
            {
                constantName = value;
            }
        }

        public string ConstantDesc
        {
            get
            {
                return constantDesc;
            }
            set
            {
                constantDesc = value;
            }
        }
        #endregion

        #region IComparable Members

        /// <summary>
        /// Orders by ConstantId. It throws when this id is null or the other object is not a
        /// PaymentTemplateConst. A null id on the other side sorts first.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is PaymentTemplateConst)
            {
                PaymentTemplateConst c = obj as PaymentTemplateConst;
                if (ConstantId.HasValue)
                {
                    return ConstantId.Value.CompareTo(c.ConstantId);
                }
            }
            throw new ArgumentException(@"Object is not a PaymentTemplateConst");
        }
        #endregion

        /// <summary>
        /// Equality uses ConstantId alone, so two constants with null ids compare equal.
        /// GetHashCode is overridden to match.
        /// </summary>
        public override bool Equals(Object obj)
        {
            //Check for null and compare run-time types.
            if (obj == null)
            {
                return false;
            }
            else
            {
                //	!! It's downcasting.
                PaymentTemplateConst c = obj as PaymentTemplateConst;
                if (((object)c) == null)
                    return false;
                return (ConstantId == c.ConstantId);
            }
        }

        public override int GetHashCode()
        {
            return ConstantId.GetHashCode();
        }
    }


}
