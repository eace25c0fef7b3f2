using System;

namespace RemoteController.Model {

    [Serializable]
    public class ServiceMenuSettings {
        /// <summary>
        /// Null means the value was not given.
        /// </summary>
        public bool? UsePopUpForConfirmExitFromServiceMenu { get; set; }

        public ServiceMenuSettings() {
            
        }
    }
}
