using System;

namespace Interfaces.Authorizer
{
    /// <summary>
    /// A saved lock record with its number and insert time.
    /// </summary>
    public partial interface ILock
    {
        int Id { get; }
        int Number { get; }

        DateTime InsertDate { get; }
    }
}
