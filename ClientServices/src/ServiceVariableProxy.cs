using Garvifen.BusinessObjects;
using Interfaces.ClientService;
using Interfaces.ClientService.Data;
using Utilities.DataStructures;

namespace ClientServices
{
    /// <summary>
    /// Variables of the session, or of one client service, with the BindableStorage lookups.
    /// </summary>
    internal class ServiceVariableProxy : BindableStorage, IServiceVariableProxy
    {
        public ServiceVariableProxy()
        {
        }

        public ServiceVariableProxy(VariableType filterType)
            : base(filterType)
        {
        }

        /// <summary>
        /// Reads and writes the service's own variables.
        /// </summary>
        public ServiceVariableProxy(IClientService clientService)
        {
            Variables = clientService.Variables;
        }
    }
}
