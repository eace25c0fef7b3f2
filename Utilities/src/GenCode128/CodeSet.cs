namespace Utilities.GenCode128
{
    /// <summary>
    /// Code 128 code sets; CodeA covers control characters, CodeB lowercase.
    /// </summary>
    public enum CodeSet
    {
        CodeA,
        CodeB
    }
}
