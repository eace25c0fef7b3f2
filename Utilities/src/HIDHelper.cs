using System;
using System.Runtime.InteropServices;

namespace Utilities
{
    /// <summary>
    /// Presses keys as the keyboard would (Windows user32).
    /// </summary>
    public static class HIDHelper
    {
        private const byte VkControl = 0x11;
        private const byte VkF2 = 0x71;
        private const uint KeyUp = 0x0002;

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte virtualKey, byte scanCode, uint flags, UIntPtr extraInfo);

        /// <summary>
        /// Ctrl+F2, which pauses the watchdog.
        /// </summary>
        public static void ClickCtrlF2()
        {
            keybd_event(VkControl, 0, 0, UIntPtr.Zero);
            keybd_event(VkF2, 0, 0, UIntPtr.Zero);
            keybd_event(VkF2, 0, KeyUp, UIntPtr.Zero);
            keybd_event(VkControl, 0, KeyUp, UIntPtr.Zero);
        }
    }
}
