using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
	/// <summary>
	/// Bit flags that combine, for example HidenFromMain | FirstInGroup is 10; None (0) means no
	/// placement rule.
	/// </summary>
	[Serializable]
	[DataContract(Name = "Position", Namespace = "")]
	[Flags]
	public enum Position
	{
		[EnumMember]
		None = 0,
		
		[EnumMember]
		Hidden = 1,
		
		[EnumMember]
		HidenFromMain = 2,

		[EnumMember]
		FirstOnMain = 4,

		[EnumMember]
		FirstInGroup = 8,

		[EnumMember]
		LastInGroup = 16,
	}
}
