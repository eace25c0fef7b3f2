namespace Garvifen.BusinessObjects.KioskToDo
{
    /// <summary>
    /// A to-do of the kiosk as kept locally.
    /// </summary>
    public class ToDoItem
    {
    }

    /// <summary>
    /// A to-do of the kiosk as the server sends it.
    /// </summary>
    public class KioskToDoItem
    {
    }

    /// <summary>
    /// A to-do status sent back to the server.
    /// </summary>
    public class ShortKioskToDoItem
    {
    }
}
