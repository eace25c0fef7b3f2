using System;

namespace Garvifen.BusinessObjects.Ad
{
    /// <summary>
    /// One creative of an ad for a given placement, together with the action it triggers.
    /// </summary>
    public class AdData
    {
        public int AdDataId { get; set; }
        public int AdId { get; set; }
        public AdPlace AdPlace { get; set; }
        public Media.TerminalMultimedia Image { get; set; }

        #region Action
        public AdActionType AdActionType { get; set; }
        /// <summary>
        /// Parameters for the action; their form depends on AdActionType, for example a GoToService
        /// payload.
        /// </summary>
        public string AdActionParams { get; set; }
        #endregion

        /// <summary>
        /// show Time. If = 0 - show allways
        /// </summary>
        public int AdTime { get; set; }
    }
}
