// Stand-in for the pcProx USB RFID reader SDK wrapper (readercomm.pcproxlib), a device library:
// the members the product calls, for a machine with no reader attached. Every search finds no
// device, and no card is ever read.
using System;
using System.Runtime.InteropServices;

namespace readercomm
{
    public static class pcproxlib
    {
        private static readonly IntPtr _Empty = Marshal.StringToHGlobalAnsi("");
        private static short _ActiveDevice = -1;

        public static void setLibPath() { }
        public static void SetDevTypeSrch(short deviceType) { }
        public static int usbConnect() { return 0; }
        public static ushort USBDisconnect() { _ActiveDevice = -1; return 1; }
        public static int GetDevCnt() { return 0; }
        public static ushort SetActDev(short device) { return 0; }
        public static short GetActDev() { return _ActiveDevice; }
        public static int GetLUID() { return -1; }
        public static short GetDevByLUID(short luid, short start) { return -1; }
        public static IntPtr getPartNumberString() { return _Empty; }
        public static IntPtr GetVidPidVendorName() { return _Empty; }
        public static void GetLibVersion(ref short major, ref short minor, ref short build) { major = 0; minor = 0; build = 0; }
        public static int GetActiveID32(IntPtr buffer, int bufferSize) { return 0; }
    }
}
