namespace Interfaces.PaymentReceiver
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using Interfaces.CashValidator;
    using Interfaces.CashValidator.Enums;
    using Interfaces.Device;
    using Interfaces.Device.Dispenser;
    using Interfaces.Device.Readers.ETicket;
    using Interfaces.PaymentReceiver.Event;
    using Interfaces.Printers;
    using Interfaces.Printers.Enum;
    using Garvifen.BusinessObjects;
    using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Card;
    using Garvifen.BusinessObjects.KioskApi.Data.Receipt;
    using Garvifen.BusinessObjects.Payments;
    using Garvifen.BusinessObjects.PR;
    using Interfaces.DB;
    using ClientService;

    /// <summary>
    /// Central coordinator of cash intake, payout, card reading and receipt printing for the
    /// current payment. State changes are reported both through the events and through
    /// INotifyPropertyChanged.
    /// </summary>
    public interface IPaymentsReceiver : INotifyPropertyChanged, IInitializable
    {
        /// <summary>
        /// Событие ошибки во время работы валидатора
        /// </summary>
        event EventHandler StateError;

        /// <summary>
        /// Событие простоя
        /// </summary>
        event EventHandler StateIdle;

        /// <summary>
        /// Событие Открытия купюроприемника
        /// </summary>
        event EventHandler PaymentAllowed;

        /// <summary>
        /// Событие закрытия купюроприемника
        /// </summary>
        event EventHandler PaymentProhibited;

        /// <summary>
        /// Событие Заведения купюры в банкноткоприемник
        /// </summary>
        event EventHandler<PaymentEventArgs> BillAccepted;

        /// <summary>
        /// Событие нажатия кнопки "оплатить" на экране при приеме не наличных денег
        /// </summary>
        event EventHandler PaymentOkClosed;

        /// <summary>
        /// Событие нажатия кнопки "отмена" на экране при приеме не наличных денег
        /// </summary>
        event EventHandler PaymentCancelClosed;

        /// <summary>
        /// Событие возникает в состояниях простоя
        /// </summary>
        event EventHandler ValidatorIdle;

        /// <summary>
        /// Событие, возникающее при загрузки купюроприемника
        /// </summary>
        event EventHandler ValidatorBusy;

        /// <summary>
        /// Событие возникает если первую купюру нельзя превратить в платеж(картинка первой положенной купюоры на экране)
        /// </summary>
        event EventHandler<NominalEventArgs> FirstBillIncorrect;

        /// <summary>
        /// Событие возникает если последнею купюру нельзя превратить в платеж
        /// </summary>
        event EventHandler<NominalEventArgs> BillIncorrect;

        /// <summary>
        /// Событие возникает для обработки ошибок устройства для показа на экран обработчика
        /// </summary>
        event EventHandler<MessageEventArgs> MessageShow;

        /// <summary>
        /// Событие возникает когда превышено допустимое значение суммы за раз по оплате
        /// </summary>
        event EventHandler<AmountEventArgs> PaymentAmountExceeded;

        /// <summary>
        /// Событие возникает когда превышено значение максимальной суммы заведения всех платежей в сумме
        /// </summary>
        event EventHandler<AmountEventArgs> AllPaymentAmountMoreAllMaxPay;

        /// <summary>
        /// Событие завершения инициализации
        /// </summary>
        event EventHandler Initialized;

        /// <summary>
        /// Событие необходимости передать доп. услугу
        /// </summary>
        event EventHandler NeedAdditionalService;

        /// <summary>
        /// Событие вставки карты
        /// </summary>
        event EventHandler<CommandResult<CardData>> CardInserted;

        /// <summary>
        /// Событие удаления карты
        /// </summary>
        event EventHandler CardRemoved;

        /// <summary>
        /// Событие вызова приостановки завершения платежа
        /// </summary>
        event EventHandler OnNeedFinalizePayments;

        /// <summary>
        /// Количество подписчиков события приостановки завершения платежа
        /// </summary>
        int OnNeedFinalizePaymentsInvocationCount { get; }

        /// <summary>
        /// Raised with the nominal of a note that is held in the bezel.
        /// </summary>
        event EventHandler<NominalEventArgs> NoteHeldInBezel;

        /// <summary>
        /// Raised after notes are paid out; BillDispensing is raised while the payout is running.
        /// </summary>
        event EventHandler<PayoutAmountEventArgs> BillDispensed;

        event EventHandler<PayoutAmountEventArgs> BillDispensing;

        event EventHandler NoteStored;

        /// <summary>
        /// Raised when a payout fails; ChangeAmount and PayoutAvailableBills may then no longer
        /// match the cassettes.
        /// </summary>
        event EventHandler<ErrorPayoutEventArgs> ErrorDuringPayout;

        /// <summary>
        /// Состояние купюроприемника
        /// </summary>
        PrState State { get; }

        /// <summary>
        /// Тип значения ошибки
        /// </summary>
        PR_ERROR_TYPE ErrorType { get; }

        /// <summary>
        /// Тип последнего значения ошибки
        /// </summary>
        PR_ERROR_TYPE? LastErrorType { get; set; }

        /// <summary>
        /// устройство из которого принимаются банкноты
        /// </summary>
        ICashValidator Validator { get; }

        /// <summary>
        /// устройство, предоставляющее объект для возврата средств
        /// </summary>
        IDispenserManager Dispenser { get; }

        /// <summary>
        /// считыватель ЭТК
        /// </summary>
        IDeviceSearchManager<IETicketCardReader> CardReader { get; }

        /// <summary>
        /// Принтер, печатающий чеки
        /// </summary>
        IBasePrinter DefaultPrinter { get; }

        /// <summary>
        /// All printers found, including DefaultPrinter; it is the list passed to
        /// ICheckPrint.PrintCheck.
        /// </summary>
        List<IBasePrinter> Printers { get; }

        /// <summary>
        /// Номер купюры (как значение из валотного массива), которая отображается'
        /// </summary>
        decimal? CurrentDenomination { get; }

        /// <summary>
        /// Последняя ошибка купюроприёмника
        /// </summary>
        string PaymentReceiverError { get; set; }

        /// <summary>
        /// Последняя ошибка печати
        /// </summary>
        PrinterState PrinterState { get; }

        /// <summary>
        /// Shows that the service menu is open, so device events can be handled differently.
        /// </summary>
        bool ServiceMenuActive { get; set; }

        /// <summary>
        /// Set when the cassette is pulled out; CompleteReceive with force set ignores the matching
        /// cassette error.
        /// </summary>
        bool IsCassettedRemoved { get; set; }

        /// <summary>
        /// Signalled when stacking of a note ends; wait on it before closing intake so a note is
        /// not lost halfway.
        /// </summary>
        WaitHandle BillStackingHandle { get; }

        bool IsBillStackingInProgress { get; }

        /// <summary>
        /// Разрешено ли искать принтеры
        /// </summary>
        bool CanSearchPrinter { get; set; }

        /// <summary>
        /// Разрешено ли тестовая печать
        /// </summary>
        bool CanTestPrint { get; set; }

        /// <summary>
        /// Gates the payout operations below.
        /// </summary>
        bool CanPayout { get; set; }

        /// <summary>
        /// Count of failed attempts; null means no count has been made yet.
        /// </summary>
        int? UnsuccessfulTries { get; set; }

        /// <summary>
        /// Notes available for payout, keyed by denomination, holding the note count. Example:
        /// {100: 3, 500: 1} is 800 in total.
        /// </summary>
        Dictionary<int, int> PayoutAvailableBills { get; }

        /// <summary>
        /// Сумма сдачи
        /// </summary>
        decimal? ChangeAmount { get; }

        /// <summary>
        /// Per-denomination detail of the most recent payout from the cashbox.
        /// </summary>
        List<BillsInfo> LastCashboxPayoutOperationData { get; }

        /// <summary>
        /// True while CompleteReceive is handling its events; do not start a new intake until it
        /// ends.
        /// </summary>
        bool InCompleteReceiveEvent { get; }

        IDBPayoutManager PayoutContextManager { get; }

        /// <summary>
        /// A null value lets the implementation choose when the next search attempt happens.
        /// </summary>
        void SearchPrinters(int? nextAttemptToFindPrinter = null);

        /// <summary>
        /// Попытка открыть платеж
        /// </summary>
        void BeginReceive(CancellationToken? cancellationToken = null);
        
        /// <summary>
        /// Открытие купюроприемника
        /// </summary>
        void ContinueReceive();

        /// <summary>
        /// Иногда необходимо временно приостановить обработку. Вызов этого метода сделает так, что при обработке событий
        /// купюроприемника (устройств) ничего происходить не будет, поэтому перед тем как вызпать его потребуется проверить
        /// открыты ли платежи.
        /// </summary>
        void PauseReceive();

        /// <summary>
        /// Закрытие купюроприемника
        /// </summary>
        /// <param name="force">Признак функциональности: если true будет закрывать,
        /// cassette ошибка с сообщением о вынутой кассетуе не в расчет</param>
        /// <param name="ncp">Признак является ли данный платеж платежом по безналу</param>
        /// <returns> Признак завершения платежа </returns>
        bool CompleteReceive(bool force = false, bool ncp = false);

        /// <summary>
        /// Сброс всех важных переменных
        /// </summary>
        void ClearAllImportantVars();

        /// <summary>
        /// Печать информации о платеже
        /// </summary>
        /// <param name="checks">Чеки</param>
        void PrintChecks(ICollection<string> checks);

        /// <summary>
        /// Печать информации о платеже
        /// </summary>
        /// <param name="check">Чек</param>
        /// <param name="fullCut">Полное отрезание</param>
        bool PrintCheck(string check, bool fullCut = true);

        /// <summary>
        /// Установка/обнуление Состояния ошибки
        /// </summary>
        /// <param name="setErrorType">Устанавливаемый ошибка</param>
        /// <param name="set">true если устанавливаем, false если обнуляем</param>
        void SetErrorType(PR_DEVICE_ERROR_TYPE setErrorType, bool set);

        /// <summary>
        /// Установка/обнуление Состояния ошибки
        /// </summary>
        /// <param name="setErrorType">Устанавливаемый ошибка</param>
        /// <param name="set">true если устанавливаем, false если обнуляем</param>
        /// <param name="needToUpdateLastErrorType">признак необходимости обновления типа последней ошибки</param>
        void SetErrorType(PR_ERROR_TYPE setErrorType, bool set, bool needToUpdateLastErrorType = true);

        /// <summary>
        /// Устанавливает State купюроприемника
        /// </summary>
        /// <param name="prState">Состояние купюроприемника</param>
        void SetState(PrState prState);

        /// <summary>
        /// Задерживает купюру для проверки
        /// </summary>
        /// <param name="seconds">Сколько придерживать</param>
        void HoldBill(int seconds);
        
        /// <summary>
        /// Бесконечно задерживает купюру для проверки
        /// </summary>
        void HoldBillInfinite();

        /// <summary>
        /// Попытка установить кассету если не удалось перезагрузить компьютер
        /// </summary>
        void TryInstallNewCassette();

        /// <summary>
        /// Выполнение доп. услуг для платежа
        /// </summary>
        void PayClientServices();

        /// <summary>
        /// Pays the current item and closes it; isPaid false closes it as unpaid.
        /// </summary>
        void PayAndCloseCurrentItem(bool printChecks = false, bool isPaid = true);

        bool SendPaymentNotification(PaymentNotification paymentNotification);

        void InitializeValidator(Validators device, string port, int? nextAttemptToFindValidator = null);

        List<Payment> LoadPaymentsForCheck();

        List<PaymentReceipt> GetPaymentCheck(long[] payIds);

        List<PaymentReceipt> GetPaymentCheckByNcpIds(long[] ncpIds);

        List<Payment> LoadPaymentsByNcpId(long[] ncpIds);

        /// <summary>
        /// Returns false when the payment for the given service could not be delivered.
        /// </summary>
        bool DeliverCurrentPayment(IClientService variable);

        void PayAllCurrentItems(bool isPaid, ICollection<IClientService> clientServices);

        void OpenAllCurrentItems();

        void CloseAllCurrentItems(ICollection<IClientService> clientServices, bool printChecks = false, bool isPaid = true);

        /// <summary>
        /// Check this before CompleteReceive or CloseAllCurrentItems.
        /// </summary>
        bool CouldBeClosed();

        void AutoSearchPrinters(int? nextAttemptToFindPrinter = null);

        /// <summary>
        /// The overload with a service ties the payout to that service; call ClosePayout in the
        /// same form when done.
        /// </summary>
        void OpenPayout();

        void OpenPayout(IClientService service);

        void ClosePayout();

        void ClosePayout(IClientService service);

        /// <summary>
        /// isTestPayout defaults to true, so a real payout needs false passed on purpose.
        /// </summary>
        bool PayoutAmount(int sum, bool isTestPayout = true);

        /// <summary>
        /// The dictionary maps denomination to count, in the same shape as PayoutAvailableBills.
        /// </summary>
        bool PayoutByDenomination(Dictionary<int, int> denominations, bool isTestPayout = true);

        /// <summary>
        /// Returns the total sum and fills denominations; with throwExeption false, failures are
        /// not thrown.
        /// </summary>
        decimal GetPayoutAvailableBills(out Dictionary<int, int> denominations, bool throwExeption = false);

        void SetBillsRouting();

        void DisableBillsRouting();

        bool DeliverCurrentPayout(IClientService variable);

        /// <summary>
        /// Returns false with the reason in error; the receiver then moves to prState, Idle by
        /// default.
        /// </summary>
        bool MoveAllBillsFromPayoutToStacker(out string error, PrState prState = PrState.Idle);

        void UpdatePayoutAvailableBills();

        /// <summary>
        /// The overload taking device and port binds a specific validator; the parameterless ones
        /// re-detect it.
        /// </summary>
        void ValidatorReInitialization();

        void InitializeValidator(int? nextAttemptToFindValidator = null);
    }
}
