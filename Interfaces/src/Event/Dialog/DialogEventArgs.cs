using System;

namespace Interfaces.Event.Dialog
{
    public class DialogEventArgs : EventArgs
    {
    }
}
