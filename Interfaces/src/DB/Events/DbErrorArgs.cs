using System;

namespace Interfaces.DB.Events
{
    public class DbErrorArgs : EventArgs
    {
    }
}
