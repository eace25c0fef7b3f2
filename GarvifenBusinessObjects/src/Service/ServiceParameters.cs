using System.Collections.Generic;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Service id and name, together with a plain list of parameter strings.
    /// </summary>
    public class ServiceParameters
    {
        public int ServiceID { get; set; }
        public string ServiceName { get; set; }
        public List<string> Parameters { get; set; } 
    }
}
