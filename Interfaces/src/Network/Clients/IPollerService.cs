namespace Interfaces.Network.Clients
{
    using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages;
    using System;

    /// <summary>
    /// Сервис Polling
    /// </summary>
    public interface IPollerService<Request, Response> : IDisposable
        where Request : class, IBasePollPushRequest
        where Response : class, IBasePollPushResponce
    {
        /// <summary>
        /// Запрос на получения новых сообщений
        /// </summary>
        /// <param name="request">Запрос</param>
        /// <returns>Ответ</returns>
        Response Poll(Request request);
    }
}
