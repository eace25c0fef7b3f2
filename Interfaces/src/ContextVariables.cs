using Garvifen.BusinessObjects.Payments;

namespace Interfaces
{
	/// <summary>
	/// Keys for shared context values; renaming one breaks lookups stored under the old string.
	/// </summary>
	public static class ContextVariables
	{
		public const string Payment = "Payment";
		/// <summary>
		/// The key string differs from the constant name, so search for "PrintCheckType".
		/// </summary>
		public const string CheckType = "PrintCheckType";
		public const string PayId = "PayId";
		public const string ReceiptsDuplicates = "ReceiptsDuplicates";
	}
}
