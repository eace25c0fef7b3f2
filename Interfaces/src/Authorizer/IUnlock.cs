using System;

namespace Interfaces.Authorizer
{
    public partial interface IUnlock : IAuthorizeEvent
    {
        /// <summary>
        /// На какое время снимает блокировку, если применен
        /// </summary>
        int DurationInMinutes { get; }

        /// <summary>
        /// До какого времени снимает блокировку, если применен
        /// </summary>
        DateTime TimeUnlockedTo { get; }
    }
}
