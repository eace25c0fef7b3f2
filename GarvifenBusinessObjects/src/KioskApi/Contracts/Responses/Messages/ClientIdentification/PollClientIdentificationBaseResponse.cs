using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.ClientIdentification
{
    /// <summary>
    /// Poll reply for client identification; the variable list starts empty.
    /// </summary>
    public class PollClientIdentificationBaseResponse : IBasePollPushResponce, IBaseMessageResponse
    {
        public PollClientIdentificationBaseResponse()
        {
            // Created here because the setter is private, so callers only add to this list.
            Variables = new List<Variable>();
        }

        public bool NeedEndPoll { get; set; }
        /// <summary>
        /// True once the client has confirmed; ClientCnsId then names the confirmed record.
        /// </summary>
        public bool ClientConfirmed { get; set; }
        public long ClientCnsId { get; set; }
        /// <summary>
        /// Tells the kiosk to offer another identification method.
        /// </summary>
        public bool NeedSelectOtherMethod { get; set; }
        public List<Variable> Variables { get; private set; }
    }
}
