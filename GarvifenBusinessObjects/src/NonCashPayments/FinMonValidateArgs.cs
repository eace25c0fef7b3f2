using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    [DataContract(Name = "FinMonValidateArgs", Namespace = "")]
    public class FinMonValidateArgs
    {
        /// <summary>
        /// A zero category or a zero maximum is not emitted. After deserialization it reads as 0.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private int commonCategoryId;

        /// <summary>
        /// This field is public and can be written directly, not only through the property.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public decimal payMaxForCommonCatrgory;

        /// <summary>
        /// The count is nullable. Null means no count was supplied.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private int? fMPaymentsCount;

        /// <summary>
        /// Sets or get Id Common Category
        /// </summary>
        public int CommonCategoryId
        {
            get { return commonCategoryId; }
            set { commonCategoryId = value; }
        }

        /// <summary>
        /// Sets or get payMaxForCommonCatrgory
        /// </summary>
        public decimal PayMaxForCommonCatrgory
        {
            get { return payMaxForCommonCatrgory; }
            set
            {
                payMaxForCommonCatrgory = value;
            }
        }

        public int? FMPaymentsCount
        {
            get { return fMPaymentsCount; }
            set { fMPaymentsCount = value; }
        }
    }
}
