using Garvifen.BusinessObjects.KioskApi;

namespace Interfaces
{
    public interface IServiceChecker
    {
        /// <summary>
        /// Returns whether the service check passed.
        /// </summary>
        bool CheckService();
    }
}
