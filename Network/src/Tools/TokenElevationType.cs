namespace Network.Tools
{
    public enum TokenElevationType
    {
        /// <summary>
        /// Values start at one to match the Windows token elevation type numbering.
        /// </summary>
        TokenElevationTypeDefault = 1,
        TokenElevationTypeFull = 2,
        TokenElevationTypeLimited = 3
    }
}
