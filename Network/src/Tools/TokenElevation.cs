namespace Network.Tools
{
    public struct TokenElevation
    {
        /// <summary>
        /// Nonzero means the token is elevated.
        /// </summary>
        public uint TokenIsElevated;
    }
}
