using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Ad
{
    /// <summary>
    /// Sends a list of terminal ads to a terminal.
    /// </summary>
    public class UpdateTerminalAdCommand
    {
        public List<int> TerminalAdsIds { get; set; }
        /// <summary>
        /// Defaults to true, so existing ads are deactivated unless the caller sets this to false.
        /// </summary>
        public bool NeedDeactivateCurrentTerminalAds { get; set; } = true;

    }
}
