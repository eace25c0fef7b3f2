namespace Interfaces.Network.Enums
{
    /// <summary>
    /// возможные состояния интерфейса
    /// </summary>
    public enum NetworkStatus
    {
        /// <summary>
        /// Invalid is the default value of the type.
        /// </summary>
        Invalid,
        PortError,
        ConnectionError,
        Disconnected,
        Active,
        Unavailable,
        NotAvaialable = PortError,
        Error = ConnectionError,
        Connected = Active
    }
}
