using System;
using Garvifen.BusinessObjects.Payments;

namespace Garvifen.BusinessObjects.Payments
{
	/// <summary>
	/// Предоставляет данные для событий <see cref="PaymentInfo"/>.
	/// </summary>
	public class PaymentEventArgs :EventArgs
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="payInfo">Объект, содержащий информацию о комиссии.</param>
		public PaymentEventArgs(PaymentInfo payInfo)
		{
			// The quote is kept by reference. Changes made to it later are visible to handlers.
			this.payInfo = payInfo; 
		}

		/// <summary>
		/// Read-only. It can be null if the constructor was given null.
		/// </summary>
		public PaymentInfo PaymentInfo
		{
			get
			{
				return payInfo ;
			}
		}
		private PaymentInfo payInfo;

	}
}
