namespace Interfaces.Network.Clients
{
    using Garvifen.BusinessObjects.RefundPaymentData;

    /// <summary>
    /// Сервис возвратов
    /// </summary>
    public interface IRefundPaymentService
    {
        /// <summary>
        /// Запрос списка возвратов
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <returns>Модель списка платежей</returns>
        RefundPaymentsResponse RefundPayment(RefundPaymentsRequest request);

        /// <summary>
        /// Запрос на вывод возвращённых денег на карту через СМС
        /// </summary>
        /// <param name="request">Параметры запроса</param>
        /// <returns>Ответ на подтверждение через СМС</returns>
        RefundSmsConfirmResponse RefundPaymentSmsConfirm(RefundSmsConfirmRequest request);
    }
}
