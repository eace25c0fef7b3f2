using System;

namespace Interfaces.Authorizer
{
    /// <summary>
    /// A saved unlock record; DurationSec is in seconds.
    /// </summary>
    public partial interface IUnlock
    {
        int Id { get; }
        int DurationSec { get; }

        DateTime InsertDate { get; }
    }
}
