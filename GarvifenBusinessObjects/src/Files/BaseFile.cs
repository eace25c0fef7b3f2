namespace Garvifen.BusinessObjects.Files
{
    public class BaseFile
    {
        public string FileName { get; set; }

        public string FileExtension { get; set; }

        /// <summary>
        /// FileExtension must not be null. A leading dot is added when missing, so "cfg" and ".cfg"
        /// both give "name.cfg".
        /// </summary>
        public string FullName => FileName + (FileExtension.StartsWith(".") ? FileExtension : $".{FileExtension}");

        public byte[] FileData { get; set; }
    }
}
