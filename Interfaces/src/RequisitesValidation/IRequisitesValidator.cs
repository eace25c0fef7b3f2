namespace Interfaces.RequisitesValidation
{
    using Interfaces.ClientService;
    using Garvifen.BusinessObjects;
    using Garvifen.BusinessObjects.NonCashPayments;
    using Garvifen.BusinessObjects.Payments;
    using Garvifen.BusinessObjects.Validation;
    using System;

    /// <summary>
    /// Checks the payment details of a service, online and off, and reports the result through
    /// events.
    /// </summary>
    public interface IRequisitesValidator
    {
        /// <summary>
        /// Событие об старте валидации
        /// </summary>
        event EventHandler ValidationStarted;

        /// <summary>
        /// Событие об завершении валидации
        /// </summary>
        event EventHandler<ValidationEventArgs> ValidationCompleted;

        /// <summary>
        /// Событие об ошибке во время валидации
        /// </summary>
        event EventHandler<ValidationEventArgs> ValidationFailed;

        /// <summary>
        /// Событие об завершении валидации
        /// </summary>
        event EventHandler<ValidationEventArgs> AdvertisementValidation;
        /// <summary>
        /// Reports a RequisiteValidationArgs both on a change and at the end.
        /// </summary>
        event EventHandler<RequisiteValidationArgs> ValidationChanged;
        event EventHandler<RequisiteValidationArgs> ValidationFinished;

        /// <summary>
        /// получить статус валидации
        /// </summary>
        bool ValidationInProgress { get; }

        /// <summary>
        /// Текущие данные для валидации
        /// </summary>
        ValidationParam CurrentValidationData { get; }

        /// <summary>
        /// Нужно ли новая валидация обязательна
        /// </summary>
        bool NeedOnlineValidation { get; }
        /// <summary>
        /// Write-only; the validator reads it for the next check.
        /// </summary>
        bool IsLastServiceValid { set; }

        /// <summary>
        /// Прервать работу с шлюзом
        /// </summary>
        void Abort();

        /// <summary>
        /// метод потока валидации
        /// </summary>
        void ValidationThreadProcess(ValidationParam validationParam);

        /// <summary>
        /// Запуск проверки реквизитов
        /// </summary>
        void BeginValidate(ValidationParam validationParam = null);

        /// <summary>
        /// Создание новой блокировки оборудования, если сервис положительный
        /// </summary>
        void SetNewKioskLock(IClientService serviceVariable = null);

        /// <summary>
        /// Releases the lock made by SetNewKioskLock for the same service.
        /// </summary>
        void CloseKioskLock(IClientService serviceVariable = null);

        /// <summary>
        /// Проверить карту и, если карта новая, выполнить добавление карты в долги
        /// </summary>
        void CheckingNfcCardNumber(IClientService clientService = null);

        /// <summary>
        /// Разрешает использование метода перевалидации после получения каптчи
        /// </summary>
        void PhoneNumberVerificationRequest(Action<OutValidateArgs> success, Action<OutValidateArgs> failed, ValidationParam validationParam, IClientService service = null);
        /// <summary>
        /// Runs in sync and returns the result without raising the events.
        /// ValidateAndSetOverrideParams also applies the override parameters.
        /// </summary>
        OutValidateArgs Validate(IClientService var);
        OutValidateArgs ValidateAndSetOverrideParams(IClientService var);

        /// <summary>
        /// Проверка реквизитов с проверкой на Финмон
        /// </summary>
        OutValidateArgs ValidateWithCheckFinmon(IClientService clientService);
    }
}
