// Replaces the maker's SystemOperation: system version, floating-point state, pointer speed (Windows only; elsewhere these change nothing).
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Zenvitor.WinAPI;

namespace Zenvitor.ZenbeVex
{
    public static class SystemOperation
    {
        private const uint SPI_SETMOUSESPEED = 0x71;
        private const uint PC_53 = 0x00010000;
        private const uint MCW_PC = 0x00030000;

        private static int savedMouseSpeed;

        [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern uint _controlfp(uint newControl, uint mask);

        [DllImport("user32.dll")]
        private static extern bool SystemParametersInfo(uint action, uint param, IntPtr value, uint winIni);

        public static bool IsXPorOlder()
        {
            return User32.IsWindows && Environment.OSVersion.Version.Major < 6;
        }

        /// <summary>
        /// Puts the x87 unit back to double precision, which native engines may have lowered; only
        /// 32-bit Windows processes use that unit.
        /// </summary>
        public static void SetFloatingPointUnit()
        {
            if (User32.IsWindows && IntPtr.Size == 4)
            {
                _controlfp(PC_53, MCW_PC);
            }
        }

        /// <summary>
        /// Sets the system pointer speed (1-20); the speed before the first change is kept for
        /// ResotreMouseSpeed.
        /// </summary>
        public static void SetMouseSpeed(int speed)
        {
            if (savedMouseSpeed == 0)
            {
                savedMouseSpeed = SystemInformation.MouseSpeed;
            }
            if (User32.IsWindows)
            {
                SystemParametersInfo(SPI_SETMOUSESPEED, 0, (IntPtr)speed, 0);
            }
        }

        public static void ResotreMouseSpeed()
        {
            if (savedMouseSpeed > 0)
            {
                if (User32.IsWindows)
                {
                    SystemParametersInfo(SPI_SETMOUSESPEED, 0, (IntPtr)savedMouseSpeed, 0);
                }
                savedMouseSpeed = 0;
            }
        }
    }
}
