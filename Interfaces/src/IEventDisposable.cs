using System;

namespace Interfaces
{
    /// <summary>
    /// Lets owners learn when the object is disposed, for example to drop references.
    /// </summary>
    public interface IEventDisposable : IDisposable
    {
        event EventHandler Disposed;
    }
}
