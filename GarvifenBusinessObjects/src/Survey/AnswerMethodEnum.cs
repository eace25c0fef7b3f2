using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Survey
{
	/// <summary>
	/// Contract name differs from the type name; Number and Text take implicit values 2 and 3.
	/// </summary>
	[DataContract(Name = "AnswerMethodId", Namespace = "")]
	public enum AnswerMethodEnum
	{
		[EnumMember]
		Check = 1,
		[EnumMember]
		Number,
		[EnumMember]
		Text,
	}
}
