using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Mono
{
    /// <summary>
    /// Push confirmation request for this bank; adds nothing to the base request.
    /// </summary>
    public class MonoPushRequest : BasePushRequest
    {
    }
}
