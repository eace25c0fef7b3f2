namespace Garvifen.BusinessObjects.RunExeFile
{
    public class RunExeArgs
    {
        public string Url { get; set; }
        public string FileName { get; set; }
        public string RunArgs { get; set; }
        public bool UseRunAs { get; set; }

        public bool NeedWaitForExit { get; set; }

        public bool UseShellExecute { get; set; }
        /// <summary>
        /// The window is hidden by default; the other flags default to false.
        /// </summary>
        public bool HideWindow { get; set; } = true;
    }
}
