namespace Garvifen.BusinessObjects.PR
{
    /// <summary>
    /// Device states with explicit values 0–8. Unknown (0) is also the default when the state is
    /// not set.
    /// </summary>
    public enum PrState : int
    {
        /// <summary>
        /// Неизвестно
        /// </summary>
        PrStateUnknown = 0,

        /// <summary>
        /// Простой
        /// </summary>  
        PrStateIdle = 1,
        Idle = PrStateIdle,
        Unknown = PrStateUnknown,
        Ok = PrStateIdle,
        Standing = PrStateIdle,

        /// <summary>
        /// Ошибка
        /// </summary>  
        PrStateError = 2,

        /// <summary>
        /// Проверка платежа
        /// </summary>  
        PrStateValidation = 3,

        /// <summary>
        /// Прием наличных средств
        /// </summary>  
        PrStateReceiving = 4,

        /// <summary>
        /// Закрытие устройства
        /// </summary>  
        PrStateClosing = 5,

        /// <summary>
        /// Перемещение денег в главную кассету  
        /// </summary>
        PrStateFloating = 6,

        /// <summary>
        /// Инкассация, перемещение головной кассеты  
        /// </summary>
        PrStateFloatingEmptyCass = 7,

        /// <summary>
        /// Перемещение денег в главную кассету по команде
        /// </summary>
        PrStateFloatingByCommand = 8,
    }
}
