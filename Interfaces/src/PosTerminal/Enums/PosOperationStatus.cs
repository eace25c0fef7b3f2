namespace Interfaces.PosTerminal.Enums
{
    /// <summary>
    /// Progress of a terminal operation as reported in PaymentStateChanged. None is the default
    /// value.
    /// </summary>
    public enum PosOperationStatus
    {
        //Нет информации о состоянии операции
        None,
        //Карта считана
        CardWasRead,
        //Использована карта с чипом
        UsedAChipCard,
        //Авторизация в процессе
        AuthorizationInProgress,
        //Ожидание действий от кассира
        WaitingForCashierAction,
        //Печать чека
        PrintingReceipt,
        //Требуется ввод ПИНа
        PinEntryIsNeeded,
        //Карта была удалена
        CardWasRemoved,
        /// <summary>
        /// требуется выбор приложения в карте
        /// </summary>
        EMVmultiAids,
        /// <summary>
        /// Ожидание карты
        /// </summary>
        WaitingForCard,
        /// <summary>
        /// В процессе
        /// </summary>
        InProgress,
        /// <summary>
        /// Корректная транзакция
        /// </summary>
        CorrectTransaction,
        /// <summary>
        /// Ожидание ввода пинкода
        /// </summary>
        PinInputWaitKey,
        /// <summary>
        /// Нажата кнопка Backspace в режиме ввода пинкода
        /// </summary>
        PinInputBackspacePressed,
        /// <summary>
        /// нажата кнопка с цифрой в режиме ввода пинкода
        /// </summary>
        PinInputKeyPressed
    }
}
