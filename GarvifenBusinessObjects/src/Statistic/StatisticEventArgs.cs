using System;

namespace Garvifen.BusinessObjects.Statistic
{
	/// <summary>
	/// Класс статистики
	/// </summary>
	public class StatisticEventArgs : EventArgs
	{
		#region свойства
		/// <summary>
		/// Идентификатор записи статистики
		/// </summary>
		public int TypeID { get; set; }

		/// <summary>
		/// Идентификатор автора статистики
		/// </summary>
		public int AuthorID { get; set; }

		/// <summary>
		/// Идентификатор объекта к которому относится
		/// статистика(например идентификатор услуги)
		/// </summary>
		public int? ObjectID { get; set; }

		/// <summary>
		/// Значение, которое необходимо добавить к запиши статистики
		/// </summary>
		public decimal Value { get; set; }
		#endregion

		#region конструктор
		/// <summary>
		/// Класс статистики
		/// </summary>
		/// <param name="typeID">Тип</param>
		/// <param name="objectID">Объект</param>
		/// <param name="value">Значение</param>
		public StatisticEventArgs(int typeID, int objectID, decimal value)
		{
			// AuthorID is not assigned, so it stays 0 unless set afterwards.
			this.TypeID = typeID;
			// ObjectID is nullable, but this constructor always gives it a value, so null arises
			// only from a later assignment.
			this.ObjectID = objectID;
			this.Value = value;
		}

		#endregion
	}
}
