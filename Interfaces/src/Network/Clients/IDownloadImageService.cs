using System.Collections.Generic;
using Garvifen.BusinessObjects.Prozora;

namespace Interfaces.Network.Clients
{
    /// <summary>
    /// Gets image hashes and image data from the server.
    /// </summary>
    public interface IDownloadImageService
    {
        List<ProzoraImageHashInfo> GetProzoraImagesHashInfo();
        /// <summary>
        /// Fetches only the files named in the list.
        /// </summary>
        List<ProzoraImageInfo> GetProzoraImageInfo(List<string> fileNames);
    }
}
