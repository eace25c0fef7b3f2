namespace Interfaces.Statistic
{
    /// <summary>
    /// Hashing helper for statistics.
    /// </summary>
    public interface ICryptoSystem
    {
        /// <summary>
        /// Returns the MD5 hash of the string.
        /// </summary>
        string GetMD5Hash(string str);
    }
}
