/*
 * Carries the certificate from an import to TerminalCertificateChanged handlers; NewCertificate is
 * null when the PFX had no private-key certificate.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Garvifen.Terminal.Modules.Events
{
    public class TerminalCertificateChangedEventArgs : EventArgs
    {
        public TerminalCertificateChangedEventArgs(X509Certificate2 newCertificate)
        {
            NewCertificate = newCertificate;
        }

        public X509Certificate2 NewCertificate { get; set; }
    }
}
