namespace Garvifen.BusinessObjects.PR
{
    public static class PrErrorTypeExtentions
    {
        /// <summary>
        /// True only when all bits of flag are set; a zero flag always matches.
        /// </summary>
        public static bool HasErrorFlag(this PR_ERROR_TYPE errorType, PR_ERROR_TYPE flag)
        {
            return (errorType & flag) == flag;
        }
    }
}
