using System;
using System.Runtime.InteropServices;

namespace BusinessLogicLayer
{
    /// <summary>
    /// Windows API functions. They exist on Windows only: under Mono on Linux a call throws
    /// EntryPointNotFoundException, which the callers catch.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Gets the id of the thread that created the window and, in lpdwProcessId, the id of its process.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);
    }
}
