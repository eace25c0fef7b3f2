/*
 * Wraps a response payload as an untyped object in Data.
 */
namespace Garvifen.BusinessObjects
{
    public class EncryptedResponse
    {
        public object Data { get; set; }
    }
}
