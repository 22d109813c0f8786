// Replaces the maker's Zenvitor.WinAPI.Win32: passing a text to another copy's window (WM_COPYDATA; Windows only).
using System;
using System.Runtime.InteropServices;

namespace Zenvitor.WinAPI
{
    public static class Win32
    {
        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        public struct CopyDataStruct
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref CopyDataStruct lParam);

        /// <summary>
        /// Sends text (UTF-16) to the window with WM_COPYDATA. False when it could not be sent;
        /// outside Windows another process's window cannot be reached, so always false there.
        /// </summary>
        public static bool SendArgs(IntPtr hWnd, string text)
        {
            if (hWnd == IntPtr.Zero || !User32.IsWindows)
            {
                return false;
            }
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(text);
            IntPtr data = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, data, bytes.Length);
                var cds = new CopyDataStruct { dwData = IntPtr.Zero, cbData = bytes.Length, lpData = data };
                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref cds);
                return Marshal.GetLastWin32Error() == 0;
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }
        }
    }
}
