using Interfaces.ClientService;

namespace ClientServices.Payments
{
    /// <summary>
    /// The non-cash payment (NCP) of the session: active once the payment has an NCP id.
    /// </summary>
    internal class NCPContext : INCPContext
    {
        public int? NCPId { get; set; }

        public int PayMethod { get; set; }

        public string ClientMessage { get; set; }

        public string DataResult { get; set; }

        public bool IsContextActive => NCPId.HasValue;

        /// <summary>
        /// Ends the non-cash payment and leaves payMethod selected.
        /// </summary>
        public void Clear(int payMethod)
        {
            NCPId = null;
            ClientMessage = null;
            DataResult = null;
            PayMethod = payMethod;
        }
    }
}
