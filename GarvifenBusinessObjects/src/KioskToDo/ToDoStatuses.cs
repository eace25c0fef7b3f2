namespace Garvifen.BusinessObjects.KioskToDo
{
    /// <summary>
    /// New is 0, so an unset task reads as new.
    /// </summary>
    public enum ToDoStatuses
    {
        New = 0,
        Accepted = 1,
        Rejected = 2,
        Completed = 3
    }
}
