/*
 * Wraps a request payload as an untyped object in Data.
 */
namespace Garvifen.BusinessObjects
{
    public class EncryptedRequest
    {
        public object Data { get; set; }
    }
}
