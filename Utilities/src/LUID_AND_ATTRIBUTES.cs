using System.Runtime.InteropServices;

namespace Utilities
{
    /// <summary>
    /// Packed so Attributes directly follows the LUID in privilege arrays.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LUID_AND_ATTRIBUTES
    {
        public LUID pLuid;
        public int Attributes;
    }
}
