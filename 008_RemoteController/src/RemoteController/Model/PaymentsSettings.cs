using System;

namespace RemoteController.Model {

    [Serializable]
    public class PaymentsSettings {

        public Boolean? NeedToSendUndeliveredPaymentsBeforeValidation { get; set; }

        /// <summary>
        /// Not nullable, so an unset value reads as 0.
        /// </summary>
        public Int32 PaymentSignKeySize { get; set; }
    }
}
