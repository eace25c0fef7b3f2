using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.PR
{
	/// <summary>
	/// Bit flags. PR_ERROR_ALL = 0x01|0x02|0x04 = 0x07. It has no EnumMember, so data-contract
	/// serialization will not accept it as a value.
	/// </summary>
	[DataContract(Name = "PR_DEVICE_ERROR_TYPE", Namespace = "")]
	[Flags]
    public enum PR_DEVICE_ERROR_TYPE
	{
		/// <summary>
		/// Ошибок нет
		/// </summary>
		[EnumMember]
		PR_ERROR_OK = 0x00,

		/// <summary>
		/// Валидатор
		/// </summary>
		[EnumMember]
		PR_ERROR_VALIDATOR = 0x01,

		/// <summary>
		/// Ошибки POS-терминала
		/// </summary>
		[EnumMember]
		PR_ERROR_POS = 0x02,

		/// <summary>
		/// Ошибка диспенсера монет 
		/// </summary>
		[EnumMember]
		PR_ERROR_COIN_ACCEPTOR = 0x04,
		
		/// <summary>
		/// Все ошибки
		/// </summary>
		PR_ERROR_ALL = PR_ERROR_VALIDATOR | PR_ERROR_POS | PR_ERROR_COIN_ACCEPTOR
	}
}
