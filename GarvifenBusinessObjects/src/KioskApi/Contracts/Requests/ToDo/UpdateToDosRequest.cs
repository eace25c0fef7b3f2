using Garvifen.BusinessObjects.KioskToDo;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ToDo
{
    /// <summary>
    /// Carries the to-do items whose state the kiosk is reporting.
    /// </summary>
    public class UpdateToDosRequest
    {
        public List<ShortKioskToDoItem> Items { get; set; }
    }
}
