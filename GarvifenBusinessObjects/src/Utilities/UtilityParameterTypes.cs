namespace Garvifen.BusinessObjects.Utilities
{
	/// <summary>
	/// Default is 0, so an unset parameter type reads as Default.
	/// </summary>
	public enum UtilityParameterTypes
	{
		Default = 0,
		Text = 1,
		Number = 2,
	}
}
