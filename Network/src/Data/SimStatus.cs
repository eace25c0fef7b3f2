namespace Network.Data
{
    /// <summary>
    /// enumerated PIN/PIN2/PUK/PUK2 unlock statuses
    /// </summary>
    public enum SimStatus
    {
        /// <summary>
        /// Missing is the default value of this enum.
        /// </summary>
        Missing,        // sim is missing/too loose
        Ready,          
        PinNeeded,
        Pin2Needed,
        PukNeeded,
        Puk2Needed
    }
}
