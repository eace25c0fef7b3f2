using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.CellData
{   
	/// <summary>
	/// Класс данных ячейки
	/// </summary>
	[DataContract(Name = "CellData", Namespace = "")]
	public class CellData
	{
		#region поля
		/// <summary>
		/// Поле в котором хранится такая информация как "версия таблицы"
		/// </summary>
		[DataMember]
		private string _data;
		#endregion

		#region свойства

		/// <summary>
		/// Поле данных в котором хранится версия данных из уаблицы CellData (VERSION) 
		/// </summary>
		public string Data
		{
			get
			{
				// Only the private field is a data member, so the element name on the wire is
				// "_data", not "Data". Renaming the field changes the contract.
				return this._data;
			}
			set
			{
				this._data = value;
			}
		}
		#endregion
	}
}
