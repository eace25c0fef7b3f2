using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages
{
    /// <summary>
    /// Adds the client confirmation state and the variables to the end-poll flag.
    /// </summary>
    public interface IBasePollPushResponce : IBaseMessageResponse
    {
        bool ClientConfirmed { get; set; }

        long ClientCnsId { get; set; }

        bool NeedSelectOtherMethod { get; set; }

        /// <summary>
        /// Get-only. Callers add to the list instead of replacing it.
        /// </summary>
        List<Variable> Variables { get; }
    }
}
