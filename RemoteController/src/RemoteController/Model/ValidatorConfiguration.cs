using System;

namespace RemoteController.Model {

    /// <summary>
    /// The server's bill validator settings; a null value leaves the local one unchanged. Names
    /// match SettingsConfig.Sections.ValidatorSettings.
    /// </summary>
    [Serializable]
    public class ValidatorConfiguration {
        public String SelectedValidator { get; set; }
        public Boolean? SecureMode { get; set; }
        public Int32? CasetteCapacity { get; set; }
        public Int32? FlDelay { get; set; }
        public Int32? JammDelay { get; set; }
        public Boolean? AllowWorkWithOutValidator { get; set; }
    }
}
