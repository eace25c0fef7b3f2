using Interfaces.Authorizer;
using System;

namespace Interfaces.DB
{
    /// <summary>
    /// Stores lock attempts, locks and unlocks.
    /// </summary>
    public interface IDBAuthorizeManager
    {
        /// <summary>
        /// Counts failures from lookFrom onward.
        /// </summary>
        int GetFailedAttempts(DateTime lookFrom);

        IUnlock GetLastUnlocker();
        ILock GetLastLocker();

        void SaveAttempt(string binData);
        /// <summary>
        /// number becomes the Number of ILock; duration becomes DurationSec of IUnlock.
        /// </summary>
        void CreateLock(int number);
        void CreateUnlock(int duration);
    }
}
