using System;

namespace RemoteController.Model {

    /// <summary>
    /// The server's screen settings; a null value leaves the local one unchanged. Names match
    /// SettingsConfig.Sections.UISettings.
    /// </summary>
    [Serializable]
    public class UiConfiguration {
        public String Language { get; set; }
    }
}
