namespace Garvifen.BusinessObjects.Verification
{
    /// <summary>
    /// Default is 0 and applies when no style is set.
    /// </summary>
    public enum VerificationButtonStyle
	{
		Default = 0,
		Diia = 1
	}
}
