using System.Diagnostics;

namespace Garvifen.BusinessObjects.Promotions
{
    /// <summary>
    /// Данные об акции МТС
    /// </summary>
    [DebuggerDisplay("{MinimalCashAmount} - {AdditionalAmount}|{GiftAmount} Style:({BannerStyle})")]
    public class MTSPromotionData
    {
        /// <summary>
        /// Минимальная сумма
        /// </summary>
        public decimal MinimalCashAmount { get; set; }

        /// <summary>
        /// Сумма бонуса
        /// </summary>
        public decimal AdditionalAmount { get; set; }

        /// <summary>
        /// Сумма подарка
        /// </summary>
        public decimal GiftAmount { get; set; }

        /// <summary>
        /// Стиль оформления баннера
        /// </summary>
        public string BannerStyle { get; set; }

        /// <summary>
        /// Идентификатор акции
        /// </summary>
        public string Id { get; set; }
    }
}
