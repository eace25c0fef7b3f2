namespace BusinessObjects {
	/// <summary>
	/// Lifecycle of a payout, from initiated to completed.
	/// </summary>
	public enum PayoutStatusCodes {
		/// <summary>
		/// Статус неопределен
		/// </summary>
		Unknown = -1,

		/// <summary>
		/// Инициирована выплата
		/// </summary>
		InitiatedPayout = 0,

		/// <summary>
		/// Запущенна выплата
		/// </summary>
		StartedPayout = 1,

		/// <summary>
		/// Завершена выплата
		/// </summary>
		CompletedPayout = 2,

		/// <summary>
		/// Завершена выплата с ошибкой
		/// </summary>
		CompletedPayoutWithError = 3
	}
}
