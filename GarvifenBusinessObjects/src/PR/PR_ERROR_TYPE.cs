using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.PR
{
	/// <summary>
	/// Flags enum. Several errors combine, e.g. printer plus connection = 0x01|0x08 = 0x09.
	/// </summary>
	[DataContract(Name = "PR_ERROR_TYPE", Namespace = "")]
	[Flags]
    public enum PR_ERROR_TYPE
	{
		/// <summary>
		/// Ошибок нет
		/// </summary>
		[EnumMember]
		PR_ERROR_OK = 0x00,

		/// <summary>
		/// Принтер
		/// </summary>
		[EnumMember]
		PR_ERROR_PRINTER = 0x01,

		/// <summary>
		/// Приемник денег
		/// </summary>
		[EnumMember]
		PR_ERROR_PAYMENT_RECEIVER = 0x02,

		/// <summary>
		/// Программные ошибки
		/// </summary>
		[EnumMember]
		PR_ERROR_SOFTWARE = 0x04,

		/// <summary>
		/// Ошибка связи с сервером
		/// </summary>
		[EnumMember]
		PR_ERROR_CONNECTION = 0x08,

		/// <summary>
		/// Проблемы с COM-портами
		/// </summary>
		[EnumMember]
		PR_ERROR_COMMUNICATION = 0x10,

		/// <summary>
		/// Необходимо закрыть предыдущие операции
		/// </summary>
		[EnumMember]
		PR_ERROR_PAYMENTS = 0x20,

		/// <summary>
		/// Закончилась бумага в принтере
		/// </summary>
		[EnumMember]
		PR_ERROR_FREE_SPACE = 0x40,

		/// <summary>
		/// Ошибки БД
		/// </summary>
		[EnumMember]
		PR_ERROR_DataBase = 0x80,

		/// <summary>
		/// Терминал на закртыом устройстве
		/// </summary>
		[EnumMember]
		PR_ERROR_Security = 0x100,

		/// <summary>
		/// Касета заполнена. Нужно забрать инкассацию и подтвердить операцию при помощи соответствующей кнопки на приемщике. 
		/// </summary>
		[EnumMember]
		PR_ERROR_CassetteFull = 0x200,

		/// <summary>
		/// Свободного места в кассете для зачисления инкасации нет (перемещается в другую кассету)
		/// </summary>
		[EnumMember]
		PR_ERROR_FloatingEncashCass = 0x400
	}
}
