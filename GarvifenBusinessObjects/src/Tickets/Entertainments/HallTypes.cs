using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
	/// <summary>
	/// WithoutSeatsSelecting is 0, so an unset hall falls back to choosing only a ticket and a
	/// quantity.
	/// </summary>
	[DataContract(Name = "HallTypes", Namespace = "")]
	public enum HallTypes
	{
		// Схема с указанием только 1 ряда (посетитель выбирает только билет + колличество) = 0
		[EnumMember]
		WithoutSeatsSelecting = 0,
		// Обычный зал кинотеатра с воземожностью выбора мест = 1
		[EnumMember]
		SimpleHall = 1
	}
}
