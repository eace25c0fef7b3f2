namespace Interfaces
{
    /// <summary>
    /// Unspecified is the first member and therefore the default value.
    /// </summary>
    public enum ExitReason
    {
        Unspecified,
        Restart,
        OsReboot,
        OsShutdown,
        /// <summary>
        /// Завершить программу и перевести ОС в режим сна, установить нужное celar - время пробуждения.
        /// </summary>
        OsShutdownAndWakeUpOnTime,
        /// <summary>
        /// Выключить терминал так, чтобы потом можно было включить с плановым временем.
        /// </summary>
        ShutdownWithDelayStart,

        /// <summary>
        /// Завершить программу после перерегистрации терминала (новый сертификат).
        /// </summary>
        ReRegister,

        /// <summary>
        /// Names the remote controller uses for the members above.
        /// </summary>
        ApplicationReboot = Restart,
        ReloadSw = Restart,
        OperatingSystemReboot = OsReboot,
        OperatingSystemShutdown = OsShutdown
    }
}
