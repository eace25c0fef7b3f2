namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Verification
{
    /// <summary>
    /// Asks which fields must be filled, by verification id or by verification type.
    /// </summary>
    public class VerificationFieldsToFillRequest
    {
        public long? VerificationId { get; set; }
        public int? VerificationTypeId { get; set; }
    }
}
