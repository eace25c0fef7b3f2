using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Payments;
using System;
using Interfaces.Event;

namespace Interfaces
{
    /// <summary>
    /// Raises the events below when server data changes; CallEventsAsync decides whether handlers
    /// run asynchronously.
    /// </summary>
    public interface IRemoteController : IInitializable
    {
        /// <summary>
        /// Отображаемое клиенту сообщение от сервера
        /// </summary>
        string ServerMessage { get; set; }

        /// <summary>
        /// Вызывать ли события асинхронно
        /// </summary>
        bool CallEventsAsync { get; set; }

        /// <summary>
        /// Состояние терминала/купюроприемника
        /// </summary>
        int PaymentReceiverState { get; set; }

        /// <summary>
        /// Возможен ли прием денег на терминале
        /// </summary>
        bool ReceivePaymentsEnabled { get; }

        /// <summary>
        /// Обновить время
        /// </summary>
        void UpdateTime();

        /// <summary>
        /// Синхронное обновление времени
        /// </summary>
        void SyncUpdateTime(System.ComponentModel.RunWorkerCompletedEventHandler callback);

        /// <summary>
        /// Принудительное получение комманд
        /// </summary>
        void ForceCommandFetch();

        /// <summary>
        /// Обновить время
        /// </summary>
        void SetSystemTime(DateTime time, bool timeChangeForDelayStart = false);

        /// <summary>
        /// Загрузить ресурсы системы защиты
        /// </summary>
        void DownloadVerificationMultimedia();

        /// <summary>
        /// Handlers that stop cash intake should be paired with handlers for the enable event.
        /// </summary>
        event EventHandler DisableReceivePayments;
        event EventHandler EnableReceivePayments;
        event EventHandler KioskPropertiesUpdated;
        event EventHandler PlayListUpdated;
        /// <summary>
        /// These two events carry data arguments; the others pass plain EventArgs.
        /// </summary>
        event EventHandler<ServiceUpdateEventArgs> ServicesUpdated;
        event EventHandler ButtonsInfoUpdated;
        event EventHandler ButtonsTypeUpdated;
        event EventHandler UsersUpdated;
        event EventHandler LanguagesUpdated;
        event EventHandler StatisticsTypeUpdated;
        event EventHandler ServiceParamsUpdated;
        event EventHandler<SkinUpdateEventArgs> SkinUpdated;
        event EventHandler UiResourcesUpdated;
        event EventHandler TerminalActivitiesUpdated;
    }
}
