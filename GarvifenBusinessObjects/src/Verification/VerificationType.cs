namespace Garvifen.BusinessObjects.Verification
{
	/// <summary>
	/// Values are explicit and 12 is skipped; new members should take the next unused number so
	/// stored values keep their meaning.
	/// </summary>
	public enum VerificationType
	{
        None = 0,

		/// <summary>
		/// Проверка входа в приватный кабинет.
		/// </summary>
		PersonalArea = 1,

		/// <summary>
		/// Тестовое подключение.
		/// </summary>
		TasVerification = 2,

		Otp = 3,

		Ubki = 4,

		Diia = 5,

		External = 6,

		ManualPayee = 7,

		AlfaBank = 8,

		Provider = 9,

		ManualRecipient = 10,

		SportBankVerification = 11,

		Nfc = 13,

        ExternalRecipient = 14,

		IziBank = 15,

		ProviderPayer = 16,

		/// <summary>
		/// Проверка входа в приватный кабинет Монобанка. 
		/// С поднятием лимита. 
		/// </summary>
		MonoVerificationWithRaisingLimit = 17,

		/// <summary>
		/// Проверка входа в приватный кабинет Монобанка. 
		/// Без поднятия лимита.
		/// </summary>
		MonoVerificationWithoutRaisingLimit = 18,
		
		/// <summary>
		/// Members from here on have no summary; their names are the only description.
		/// </summary>
		ABankVerification = 19,
        
		NfcWithoutRaisingLimit = 20,
        MonoQuestionnaireVerification = 21,
		VostokBank = 22,
        DiiaWithoutRaisingLimit = 23,
        NCQuestionnaire = 24,
    }
}
