namespace Garvifen.BusinessObjects.Certificates
{
    /// <summary>
    /// What the kiosk sends to have a new terminal certificate issued for its CSR.
    /// </summary>
    public class CertificateGenerationArgs
    {
        public int KioskID { get; set; }
        public int UserID { get; set; }
        public string CertificateSerial { get; set; }
        public string WindowsSerial { get; set; }
        public string BillAcceptorSerialNumber { get; set; }
        public string HddSerialNumber { get; set; }
        public string CsrPem { get; set; }
    }
}
