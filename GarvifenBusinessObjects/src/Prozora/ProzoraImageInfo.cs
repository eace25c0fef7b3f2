namespace Garvifen.BusinessObjects.Prozora
{
    public class ProzoraImageHashInfo
    {
        public ProzoraImageHashInfo() { }
        /// <summary>
        /// Copies only the hash fields; a derived object's FileBytes are not taken. A null info
        /// throws.
        /// </summary>
        public ProzoraImageHashInfo(ProzoraImageHashInfo info)
        {
            this.Name = info.Name;
            this.FileName = info.FileName;
            this.FileHash = info.FileHash;
        }

        public string Name { get; set; }
        public string FileName { get; set; }
        public string FileHash { get; set; }
    }

    /// <summary>
    /// Same identity plus the raw file content.
    /// </summary>
    public class ProzoraImageInfo : ProzoraImageHashInfo
    {
        public ProzoraImageInfo() : base() { }
        public byte[] FileBytes { get; set; }
    }
}
