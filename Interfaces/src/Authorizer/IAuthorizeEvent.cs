using System;

namespace Interfaces.Authorizer
{
    /// <summary>
    /// Common base for lock and unlock records.
    /// </summary>
    public interface IAuthorizeEvent
    {
        /// <summary>
        /// Применено ли событие
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// Время применения события
        /// </summary>
        DateTime TimeOccurred { get; }
    }
}
