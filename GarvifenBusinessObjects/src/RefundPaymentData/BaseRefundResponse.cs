namespace Garvifen.BusinessObjects.RefundPaymentData
{
    public class BaseRefundResponse
    {
        public BaseRefundResponse() { }
        /// <summary>
        /// Because every parameter is optional, a call with no arguments binds to the parameterless
        /// constructor above, not this one.
        /// </summary>
        public BaseRefundResponse(bool result = false, string error = null, string errorMessage = null)
        {
            this.Result = result;
            this.Error = error;
            this.ErrorMessage = errorMessage;
        }
        public bool Result { get; set; }
        public string Error { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Null means the response says nothing about ending the refund.
        /// </summary>
        public bool? NeedEndRefund { get; set; }
    }
}
