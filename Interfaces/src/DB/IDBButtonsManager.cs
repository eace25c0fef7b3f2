using System.Collections.Generic;
using Garvifen.Common.BusinessObjects;

namespace Interfaces.DB
{
    /// <summary>
    /// Stores button hashes; buttons are deleted by id.
    /// </summary>
    public interface IDBButtonsManager
    {
        List<ButtonHash> GetButtonHashes();
        void DeleteButton(int buttonId);
    }
}
