using System;

namespace Interfaces.PosTerminal.Events
{
    public class PaymentStateEventArgs : EventArgs
    {
    }
}
