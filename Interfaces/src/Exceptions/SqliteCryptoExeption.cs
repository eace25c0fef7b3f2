using System;

namespace Interfaces.Exceptions
{
    /// <summary>
    /// The database could not be encrypted or re-encrypted with a new password
    /// (IDBManager.ChangePassword); the name is spelled as its callers use it.
    /// </summary>
    public class SqliteCryptoExeption : Exception
    {
        public SqliteCryptoExeption(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
