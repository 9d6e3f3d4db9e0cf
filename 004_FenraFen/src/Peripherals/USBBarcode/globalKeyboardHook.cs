using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace FenraFen.Peripherals.USBBarcode
{
    /// <summary>
    /// A system-wide low-level keyboard hook (user32 WH_KEYBOARD_LL). Only the keys in
    /// HookedKeys are reported; a handler that sets Handled keeps the key from the other programs.
    /// </summary>
    public class globalKeyboardHook : IDisposable
    {
        private delegate int keyboardHookProc(int code, int wParam, ref keyboardHookStruct lParam);

        [StructLayout(LayoutKind.Sequential)]
        private struct keyboardHookStruct
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public int dwExtraInfo;
        }

        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYDOWN = 0x104;
        private const int WM_SYSKEYUP = 0x105;

        public List<Keys> HookedKeys = new List<Keys>();
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        private IntPtr _Hook = IntPtr.Zero;
        private readonly keyboardHookProc _HookProc;

        public globalKeyboardHook()
        {
            _HookProc = HookProc;
        }

        public void hook()
        {
            if (_Hook != IntPtr.Zero)
                return;
            IntPtr module = LoadLibrary("User32");
            _Hook = SetWindowsHookEx(WH_KEYBOARD_LL, _HookProc, module, 0);
        }

        public void unhook()
        {
            if (_Hook != IntPtr.Zero)
            {
                UnhookWindowsHookEx(_Hook);
                _Hook = IntPtr.Zero;
            }
        }

        private int HookProc(int code, int wParam, ref keyboardHookStruct lParam)
        {
            if (code >= 0)
            {
                Keys key = (Keys)lParam.vkCode;
                if (HookedKeys.Contains(key))
                {
                    KeyEventArgs kea = new KeyEventArgs(key);
                    if ((wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN) && KeyDown != null)
                        KeyDown(this, kea);
                    else if ((wParam == WM_KEYUP || wParam == WM_SYSKEYUP) && KeyUp != null)
                        KeyUp(this, kea);
                    if (kea.Handled)
                        return 1;
                }
            }
            return CallNextHookEx(_Hook, code, wParam, ref lParam);
        }

        public void Dispose()
        {
            unhook();
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SetWindowsHookEx(int idHook, keyboardHookProc callback, IntPtr hInstance, uint threadId);

        [DllImport("user32.dll")]
        private static extern bool UnhookWindowsHookEx(IntPtr hInstance);

        [DllImport("user32.dll")]
        private static extern int CallNextHookEx(IntPtr idHook, int nCode, int wParam, ref keyboardHookStruct lParam);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(string lpFileName);
    }
}
