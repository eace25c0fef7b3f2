using System.Collections.Generic;

namespace Garvifen.BusinessObjects.DataKeys
{
    public static class OverrideUiTextKeys
    {
        public const string HeaderServiceNameOverride = "header_service_name_override"; 
        
        /// <summary>
        /// Maps a UI override key to the data key whose value replaces the text.
        /// </summary>
        public static Dictionary<string, string> OverridableDataKeys
            = new Dictionary<string, string>()
            {
                {HeaderServiceNameOverride, "service_name_override"},
            };
    }
}
