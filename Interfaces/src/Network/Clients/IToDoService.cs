namespace Interfaces.Network.Clients
{
    using Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ToDo;
    using Garvifen.BusinessObjects.KioskToDo;
    using System.Collections.Generic;

    /// <summary>
    /// Сервис "дел"
    /// </summary>
    public interface IToDoService
    {
        /// <summary>
        /// Запрос "дел"
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <returns>Модель "дел"</returns>
        List<KioskToDoItem> GetKioskToDoItems(GetToDoRequest request);

        /// <summary>
        /// Запрос закрытия "дела"
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        void SentToDos(UpdateToDosRequest request);
    }
}
