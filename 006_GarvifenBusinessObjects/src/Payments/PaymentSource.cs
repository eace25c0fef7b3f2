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
		NFC = 4096
	}
}
