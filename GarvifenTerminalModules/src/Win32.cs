/*
 * Declares crypt32 entry points for importing and checking PFX data, and the CRYPT_DATA_BLOB
 * layout they take: a byte count in cbData, then a pointer to the bytes in pbData, in sequential
 * order.
 */
using System;
using System.Runtime.InteropServices;

namespace Garvifen.Terminal.Modules
{
    #region Kernel32
    class Win32
    {
        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern IntPtr PFXImportCertStore([In] ref CRYPT_DATA_BLOB pPfx, [In, MarshalAs(UnmanagedType.LPWStr)] String szPassword, UInt32 dwFlags);

        [DllImport("crypt32.dll", SetLastError = true)]
        public static extern bool PFXIsPFXBlob([In] ref CRYPT_DATA_BLOB pPfx);
    }
    #endregion
    #region CRYPT_DATA_BLOB
    [StructLayout(LayoutKind.Sequential)]
    internal struct CRYPT_DATA_BLOB
    {
        public Int32 cbData;
        public IntPtr pbData;
    }
    #endregion
}
