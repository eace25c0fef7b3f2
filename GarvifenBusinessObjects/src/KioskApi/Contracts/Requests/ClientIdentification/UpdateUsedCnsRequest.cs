namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientIdentification
{
    /// <summary>
    /// Marks the record as used, optionally saying how the code was sent.
    /// </summary>
    public class UpdateUsedCnsRequest
    {
        /// <summary>
        /// The parameterless constructor is needed to deserialize this request.
        /// </summary>
        public UpdateUsedCnsRequest() { }

        public UpdateUsedCnsRequest(long cnsId)
            : this()
        {
            CnsId = cnsId;
        }

        /// <summary>
        /// Chains through the id constructor, so CnsId is set before CodeSender.
        /// </summary>
        public UpdateUsedCnsRequest(long cnsId, CodeSender codeSender)
            : this(cnsId)
        {
            CodeSender = codeSender;
        }

        public long CnsId { get; set; }

        public CodeSender CodeSender { get; set; }
    }
}
