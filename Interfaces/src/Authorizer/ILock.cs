using System;
using Interfaces.Authorizer;

namespace Interfaces.Authorizer
{
    public partial interface ILock : IAuthorizeEvent
    {
        /// <summary>
        /// Степень блокировки, если применен
        /// </summary>
        int LockNumber { get; }

        /// <summary>
        /// Время блокировки, если применен
        /// </summary>
        DateTime TimeLockedTo { get; }
    }
}
