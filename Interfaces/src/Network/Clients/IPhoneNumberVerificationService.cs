namespace Interfaces.Network.Clients
{
    using Garvifen.BusinessObjects;
    using Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientIdentification;
    using Garvifen.BusinessObjects.NonCashPayments;
    using System;

    /// <summary>
    /// Интерфейс сервиса подтверждения номера телефона
    /// </summary>
    public interface IPhoneNumberVerificationService : IDisposable
    {
        /// <summary>
        /// Запрос на подтверждение номера телефона
        /// </summary>
        /// <param name="inRequestArgs">Параметры запроса</param>
        OutValidateArgs PhoneNumberVerificationRequest(InValidateArgs inRequestArgs);

        /// <summary>
        /// Запрос на подтверждение номера телефона, переданные аргументы сериализованны в Json и сжаты.
        /// </summary>
        OutValidateArgs PhoneNumberVerificationRequestZip(byte[] inRequestArgs);

        /// <summary>
        /// Обновить используемый Cns (получить значение из кэша если оно новее/обновить на сервере если на клиенте его значение новее)
        /// </summary>
        /// <param name="request">true - нужно обновить на сервере, HighestRating - более актуальное значение</param>
        UpdateUsedCnsReponse UpdateUsedCns(UpdateUsedCnsRequest request);
    }
}
