using System;

namespace Interfaces.PaymentReceiver.Event
{
    public class NominalEventArgs : EventArgs
    {
    }

    public class AmountEventArgs : EventArgs
    {
    }

    public class PayoutAmountEventArgs : EventArgs
    {
    }

    public class ErrorPayoutEventArgs : EventArgs
    {
    }
}
