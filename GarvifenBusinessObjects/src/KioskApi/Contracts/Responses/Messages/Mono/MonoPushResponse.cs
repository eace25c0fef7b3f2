using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Mono
{
    /// <summary>
    /// Push confirmation reply for this bank; adds nothing to the base reply.
    /// </summary>
    public class MonoPushResponse : BasePushResponse
    {
    }
}
