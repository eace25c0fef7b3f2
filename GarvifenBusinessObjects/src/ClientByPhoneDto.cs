/*
 * Carries a phone number together with a payment id, PayId.
 */
namespace Garvifen.BusinessObjects
{
    public class ClientByPhoneDto
    {
        public string Phone { get; set; }

        public long PayId { get; set; }
    }
}
