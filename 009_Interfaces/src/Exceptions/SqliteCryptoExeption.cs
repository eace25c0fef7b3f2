using System;

namespace Interfaces.Exceptions
{
    /// <summary>
    /// The local database could not be encrypted, decrypted or re-encrypted.
    /// </summary>
    public class SqliteCryptoExeption : Exception
    {
        public SqliteCryptoExeption(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
