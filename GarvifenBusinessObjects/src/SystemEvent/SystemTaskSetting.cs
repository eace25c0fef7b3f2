using System;

namespace Garvifen.BusinessObjects.SystemEvent
{
	/// <summary>
	/// Часть настроек для вызова системного события
	/// </summary>
	public struct SystemTaskSetting
	{
		/// <summary>
		/// Вид системного события
		/// </summary>
		public SystemEventType EventType { get; set; }
		/// <summary>
		/// Способ запуска события 
		/// </summary>
		public SystemEventStartType EventStartType { get; set; }
		/// <summary>
		/// Время начала запуска события. DateTime в формате double
		/// </summary>
		public double BeginTime { get; set; }
		/// <summary>
		/// Время конца запуска события. DateTime в формате double
		/// </summary>
		public double EndTime { get; set; }
		/// <summary>
		/// Является ли событие включенным
		/// </summary>
		public bool IsEnabled { get; set; }
		/// <summary>
		/// Доп. опции
		/// </summary>
		public string Options { get; set; }
		/// <summary>
		/// Выполнять или нет в указанную дату и время (не только даты). Если false, выполняется только если время попадает в указанный интервал. Если true, если время попадает в интервал, не выполняется, но если не попадает - выполняется
		/// </summary>
		public bool ExecutedInSpecifiedTimeInterval { get; set; }

		/// <summary>
		/// Перевод из кол-ва минут в формат TimeSpan
		/// </summary>
		public TimeSpan ToTimeSpan(int minutes)
		{
			// Uses no state of the struct. For example, 90 minutes gives 01:30:00 and a negative
			// count gives a negative span.
			return TimeSpan.FromMinutes(minutes);
		}
	}
}
