using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
	/// <summary>
	/// Member names are the serialized form, so renaming one changes the data contract; some names
	/// contain non-Latin letters and must be matched exactly.
	/// </summary>
	[Serializable]
	[DataContract(Name = "CommonServiceCategory", Namespace = "")]
	public enum CommonServiceCategory
	{
		[EnumMember]
		None = 0,
		[EnumMember]
		CardReplenishment = 1,
		[EnumMember]
		Mobile = 2,
		[EnumMember]
		AdministrativeServices = 3,
		[EnumMember]
		Insurance = 4,
		[EnumMember]
		Сommunal = 5,
		[EnumMember]
		LoanRepayment = 6,
		[EnumMember]
		Internet = 7,
		[EnumMember]
		MobileWithIncreasedLimit = 8,
		[EnumMember]
		Fines = 9,
		[EnumMember]
		HousingAndCommunalServices = 10,
		[EnumMember]
		TV = 11,
		[EnumMember]
		OnlineСasino = 12,
	}
}
