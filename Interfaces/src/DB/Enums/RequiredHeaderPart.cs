namespace Interfaces.DB.Enums
{
    /// <summary>
    /// Parts of the receipt header that must be present.
    /// </summary>
    public enum RequiredHeaderPart
    {
        HeaderLicense,
        HeaderPhoneNumber,
        HeaderPhoneOperatorCodes,
        HeaderPaySystemsTabled,
    }

}
