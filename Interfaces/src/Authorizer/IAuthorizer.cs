using System;
using Interfaces.Authorizer;

namespace Interfaces.Authorizer
{
    public interface IAuthorizer
    {
        /// <summary>
        /// Происходит при начале блокуровки
        /// </summary>
        event EventHandler LockStarted;

        /// <summary>
        /// Происходит при снятии блокуровки
        /// </summary>
        event EventHandler LockReleased;

        /// <summary>
        /// Снята ли блокировка с действий
        /// </summary>
        bool IsUnlocked { get; }

        /// <summary>
        /// Runs the supplied check as a login attempt and returns its outcome; the login may be
        /// null.
        /// </summary>
        bool Login(Func<bool> action, string login = null);

        /// <summary>
        /// До какого времени заблокировано
        /// </summary>
        DateTime BlockedTo { get; }

        /// <summary>
        /// Заблокированы ли действия
        /// </summary>
        bool IsLoginLocked();

        /// <summary>
        /// Returns how many login attempts have failed.
        /// </summary>
        int GetFailedAttempts();
    }
}
