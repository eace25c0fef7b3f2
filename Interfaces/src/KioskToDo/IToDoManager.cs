using System.ComponentModel;
using Garvifen.BusinessObjects.KioskToDo;

namespace Interfaces.KioskToDo
{
    /// <summary>
    /// To-do list for the back office; the binding list lets the UI watch it change.
    /// </summary>
    public interface IToDoManager : INotifyPropertyChanged
    {
        BindingList<ToDoItem> ToDoItems { get; }
        /// <summary>
        /// Count shown in the UI; change is reported through INotifyPropertyChanged.
        /// </summary>
        int ToDoCount { get; }
        void LoadToDos();
        void SendToDosToServer();
        void UpdateToDos();
    }
}
