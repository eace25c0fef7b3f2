using System;

namespace RemoteController.Model {

    [Serializable]
    public class PaymentsSettings {

        public Boolean? NeedToSendUndeliveredPaymentsBeforeValidation { get; set; }

        /// <summary>
        /// Nullable like the other server values, so an unset value leaves the local key size.
        /// </summary>
        public Int32? PaymentSignKeySize { get; set; }
    }
}
