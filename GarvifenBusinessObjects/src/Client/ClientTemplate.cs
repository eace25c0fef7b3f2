using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Client
{
    /// <summary>
    /// A named saved set of payment details that belongs to a client.
    /// </summary>
    public class ClientTemplate
    {
        public int ClientTemplateId { get; set; }
        public int ClientId { get; set; }
        public string Name { get; set; }
        public DateTime RegDate { get; set; }

        /// <summary>
        /// May be null when the details have not been loaded.
        /// </summary>
        public IEnumerable<ClientTemplateDetails> PaymetDetailses { get; set; }
    }
}
