using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
	/// <summary>
	/// Flags: Payment|Ticket = 0x03 requests both kinds of content.
	/// </summary>
	[DataContract(Name = "NotificationContentType", Namespace = "")]
	[Flags]
    public enum NotificationContentType
	{
		[EnumMember]
		Payment = 0x01,
		[EnumMember]
		Ticket  = 0x02
	}
	
	/// <summary>
	/// Blocked is 0x03, which equals Email|Sms, so it cannot be told apart from "both channels".
	/// </summary>
	[DataContract(Name = "NotificationType", Namespace = "")]
	[Flags]
    public enum NotificationType
    {
		[EnumMember]
		Email = 0x01,
		[EnumMember]
		Sms = 0x02,
		[EnumMember]
		Blocked = 0x03
	}
}
