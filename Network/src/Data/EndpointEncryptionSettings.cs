namespace Network.Data
{
    /// <summary>
    /// Per-endpoint flags for whether request and response bodies are encrypted.
    /// </summary>
    public class EndpointEncryptionSettings
    {
        public bool EncryptRequest { get; set; }
        public bool EncryptResponse { get; set; }
    }
}
