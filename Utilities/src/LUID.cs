using System.Runtime.InteropServices;

namespace Utilities
{
    /// <summary>
    /// Pack = 1 keeps the two halves adjacent as Windows expects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID
    {
        public int LowPart;
        public int HighPart;
    }
}
