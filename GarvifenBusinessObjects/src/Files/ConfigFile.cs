using System;

namespace Garvifen.BusinessObjects.Files
{
    /// <summary>
    /// File, definite how local file will be created or updated. 
    /// </summary>
    public class ConfigFile : BaseFile
    {
        /// <summary>
        /// Saves creation or updation time for local file.  
        /// </summary>
        public DateTime SnapshotDateTime { get; set; }
        
        /// <summary>
        /// Records where the latest change to the file came from.
        /// </summary>
        public FileChangeSource FileChangeSource { get; set; }
    }
}
