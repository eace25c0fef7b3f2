namespace Network.Commands
{
    /// <summary>
    /// Holds the result code of AT-command execution.
    /// </summary>
    public enum ATCommandResult:int
    {
        /// <summary>
        /// First member, so it is also the default value of an uninitialised result.
        /// </summary>
        NoResponse,
        Ok,
        Error,
        NotSupported
    }
}
