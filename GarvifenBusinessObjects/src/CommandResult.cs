using System;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// The result of a device command, raised as an event.
    /// </summary>
    public class CommandResult<T> : EventArgs
    {
    }

    /// <summary>
    /// The outcome of an encashment.
    /// </summary>
    public class EncashResult
    {
        public bool Result { get; set; }
    }
}
