/*
 * Holds a client's full name, Okpo value and phone number as strings.
 */
namespace Garvifen.BusinessObjects
{
    public class ClientInfo
    {
        public string FullName { get; set; }

        public string Okpo { get; set; }

        public string PhoneNumber { get; set; }
    }
}
