using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
	/// <summary>
	/// Members after SelectOneValue take implicit values 2 and 3, so their order fixes the
	/// serialized numbers.
	/// </summary>
	[DataContract(Name = "AnswerTypeEnum", Namespace = "")]
	public enum AnswerTypeEnum
	{
		// Оформление 1 из многих.
		[EnumMember]
		SelectOneValue = 1,
		
		// Оформление Многие из многих.
		[EnumMember]
		SelectMultipleValue,
		
		// Оформление Все варианты ответов должны быть заполнены.
		[EnumMember]
		FillingAll,
	}
}
