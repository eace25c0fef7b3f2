using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages
{
    /// <summary>
    /// Carries either one PayId or a set of PayIds in PayIds.
    /// </summary>
    public interface IBasePollPushRequest
    {
        long PayId { get; set; }

        IEnumerable<long> PayIds { get; set; }
    }
}
