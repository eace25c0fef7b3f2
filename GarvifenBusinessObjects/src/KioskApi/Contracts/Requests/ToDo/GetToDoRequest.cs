using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ToDo
{
    /// <summary>
    /// Lists the to-do ids the kiosk can currently handle.
    /// </summary>
    public class GetToDoRequest
    {
        public List<long> AvailiablesToDos { get; set; }
    }
}
