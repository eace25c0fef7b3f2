using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base
{
    /// <summary>
    /// Common reply for bank push polls; every bank reply derives from it.
    /// </summary>
    public class BasePushResponse : IBasePollPushResponce, IBaseMessageResponse
    {
        public BasePushResponse()
        {
            // Created here because the setter is private; callers add to it and never replace it.
            Variables = new List<Variable>();
        }

        /// <summary>
        /// When true, the kiosk stops polling for this push.
        /// </summary>
        public bool NeedEndPoll { get; set; }
        public bool ClientConfirmed { get; set; }
        public long ClientCnsId { get; set; }
        public bool NeedSelectOtherMethod { get; set; }
        public List<Variable> Variables { get; private set; }
    }
}
