using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
	/// <summary>
	/// Each member is a single bit, so a payment can record several origins at once (for example
	/// Search | NFC is 4098); new members need the next unused power of two.
	/// </summary>
	[DataContract(Name = "PaymentSource", Namespace = "")]
	[Flags]
	public enum PaymentSource
	{
		[EnumMember]
		Unknown = 0,
		[EnumMember]
		Service = 1,
		[EnumMember]
		Search = 2,
		[EnumMember]
		TopServices = 4,
		[EnumMember]
		NewService = 8,
		[EnumMember]
		Group = 16,
		[EnumMember]
		PaymentBatch = 32,
		[EnumMember]
		MyBnk = 64,
		[EnumMember]
		PaymentSearch = 128,
		[EnumMember]
		MultiContext = 256,
		[EnumMember]
		ServiceButton = 512,
		[EnumMember]
		MoneyChange = 1024,
		[EnumMember]
		AdBanner = 2048,
		[EnumMember]
		NFC = 4096,
		/// <summary>
		/// A payment made without identifying the client.
		/// </summary>
		[EnumMember]
		NonIdentification = 8192,
		// Names the client services use for the change ("сдача") paid into a service.
		Change = MoneyChange,
		ServiceCanPayout = MoneyChange
	}
}
