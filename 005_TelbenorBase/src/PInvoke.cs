using System;
using System.Runtime.InteropServices;

namespace Telbenor.Base
{
    /// <summary>
    /// Native calls into Windows system libraries.
    /// </summary>
    public static class PInvoke
    {
        [DllImport("kernel32.dll")]
        public static extern void CopyMemory(IntPtr destination, IntPtr source, uint length);

        [DllImport("kernel32.dll")]
        public static extern uint WinExec(string lpCmdLine, uint uCmdShow);

        /// <summary>
        /// Parses a dotted IPv4 string into a 32-bit address in network byte order.
        /// </summary>
        [DllImport("Ws2_32.dll")]
        public static extern uint inet_addr(string cp);  
    }
}
