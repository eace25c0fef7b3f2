/*
 * Carries a file's name and raw bytes with an address and comment string.
 */
namespace Garvifen.BusinessObjects
{
    public class LogData
    {
        public string FileName { get; set; }
        public byte[] File { get; set; }
        public string Address { get; set; }
        public string Comment { get; set; }
    }
}
