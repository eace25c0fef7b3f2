namespace Garvifen.BusinessObjects.RunNetCode
{
    public class BuildingArgs
    {
        public string Code { get; set; }
        public string SourceLibUrlZip { get; set; }
        public string ZipFileName { get; set; }
        public string RunArgs { get; set; }
        /// <summary>
        /// The window is hidden unless a caller sets this to false.
        /// </summary>
        public bool HideWindow { get; set; } = true;
    }
}
