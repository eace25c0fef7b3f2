namespace Garvifen.BusinessObjects
{
    ///<summary>
    /// Лимиты по услугам одной категории
    ///</summary>
    public class CommonCategoryLimit
    {

        public CommonCategoryLimit()
        {
            
        }

        public CommonCategoryLimit(int commonCategoryId, decimal payMaxForCommonCatrgory, int? fMPaymentsCount)
        {
            CommonCategoryId = commonCategoryId;
            PayMaxForCommonCatrgory = payMaxForCommonCatrgory;
            FMPaymentsCount = fMPaymentsCount;
        }

        /// <summary>
        /// Id категории
        /// </summary>
        public int CommonCategoryId { get; set; }

        ///<summary>
        /// Максималтный платеж по категории
        ///</summary>
        public decimal PayMaxForCommonCatrgory { get; set; }

        /// <summary>
        /// Лимит количества платежей за день 
        /// </summary>
        public int? FMPaymentsCount { get; set; }

        ///<summary>
        /// Сумма использованная по данному ограничению(категории)
        ///</summary>
        public decimal UsedPayMaxForCommonCatrgory { get; set; }

        /// <summary>
        /// Доступно
        /// </summary>
        public decimal AvaliablePayMaxForCommonCatrgory
        {
            // Goes negative once usage exceeds the maximum, e.g. 1000 - 1200 = -200.
            get { return PayMaxForCommonCatrgory - UsedPayMaxForCommonCatrgory; }
        }

        /// <summary>
        /// Доступно
        /// </summary>
        public decimal GetAvaliablePayMaxWithoutSum(decimal? usedLimit = null)
        {
            // Returns 0 when overdrawn, and usedLimit is then ignored. Otherwise usedLimit is
            // added back: max 1000, used 700, usedLimit 200 gives 500.
            return AvaliablePayMaxForCommonCatrgory < 0 ? 0: AvaliablePayMaxForCommonCatrgory + (usedLimit ?? 0);
        }

        /// <summary>
        /// Обновляет сумму УЖЕ использованного лимита
        /// </summary>
        public void UpdateUsedPayMaxForCommonCatrgory(decimal? oldValue, decimal? newValue)
        {
            // Only the difference is applied, so replacing 100 with 250 adds 150. A null counts as
            // 0, so (null, 250) adds 250 and (100, null) subtracts 100.
            UsedPayMaxForCommonCatrgory += (newValue ?? 0) - (oldValue ?? 0);
        }
    }
}
