namespace Garvifen.BusinessObjects.Payments
{
	/// <summary>
	/// Представляет объект с информацией о комиссии для оплаты посредством карт.
	/// </summary>
	public class PaymentInfo
	{
		/// <summary>
		/// Конструктор. 
		/// </summary>
		/// <param name="totalCommSum">Общая сумма комиссии</param>
		/// <param name="totalPaySum">Сумма, на которую произодится оплата</param>
		/// <param name="totalCashSum">Сумма, вносимая клиентом</param>
		/// <param name="comissionId">Идентификатор комиссии</param>
		public PaymentInfo(
			decimal? payMin
			, decimal? payMax
			, string currShortName
			, decimal? commRate
			, decimal? commSum
			, decimal? commSumMin
			, decimal? commSumMax
			, decimal totalCommSum
			, decimal totalPaySum
			, decimal totalCashSum
			, decimal comissionId = 0)
		{
			// Values are stored exactly as passed. Nothing here checks them against each other,
			// such as TotalPaySum plus TotalCommSum against TotalCashSum.
			this.payMin = payMin;
			this.payMax = payMax;
			this.currShortName = currShortName;
			this.commRate = commRate;
			this.commSum = commSum;
			this.commSumMin = commSumMin;
			this.commSumMax = commSumMax;
			this.totalCommSum = totalCommSum;
			this.totalPaySum = totalPaySum;
			this.totalCashSum = totalCashSum;
            // When no commission id is passed, it defaults to 0.
            this.comissionId = comissionId;
		}


		/// <summary>
		/// минимальная сумма вносимого платежа
		/// </summary>
		public decimal? PayMin
		{
			get { return payMin; }
			set { payMin = value; }
		}
		private decimal? payMin = null;

		/// <summary>
		/// максимальная сумма вносимого платежа
		/// </summary>
		public decimal? PayMax
		{
			get { return payMax; }
			set { payMax = value; }
		}
		private decimal? payMax = null;

		/// <summary>
		/// Only the limits have setters. The currency, commission and totals are fixed once the
		/// constructor has run.
		/// </summary>
		public string CurrencyShortName
		{
			get { return currShortName; }
		}
		private string currShortName;


		/// <summary>
		/// A null rate, fixed sum or limit means no value was supplied for this quote. It does not
		/// mean zero.
		/// </summary>
		public decimal? CommRate
		{
			get { return commRate; }
		}
		private decimal? commRate = null;

		public decimal? CommSum
		{
			get { return commSum; }
		}
		private decimal? commSum = null;

		public decimal? CommSumMin
		{
			get { return commSumMin; }
		}
		private decimal? commSumMin = null;

		public decimal? CommSumMax
		{
			get { return commSumMax; }
		}
		private decimal? commSumMax = null;

		/// <summary>
		/// The totals are non-nullable and default to decimal.Zero, so a quote always carries
		/// concrete amounts.
		/// </summary>
		public decimal TotalCommSum
		{
			get { return totalCommSum; }
		}
		private decimal totalCommSum = decimal.Zero;

		public decimal TotalPaySum
		{
			get { return totalPaySum; }
		}
		private decimal totalPaySum = decimal.Zero;

		public decimal TotalCashSum
		{
			get { return totalCashSum; }
		}
		private decimal totalCashSum = decimal.Zero;


        public decimal CommissionId
        {
            get { return comissionId; }
        }
        private decimal comissionId = 0;
	}
}
