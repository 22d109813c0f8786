/*
 * Translates keyboard input for the key-assignment controls in two ways. ConvertKey turns a WPF
 * Key into either a caption or the name of an arrow picture. ConvertSpecialVirtualKey folds
 * left/right modifier virtual-key codes into side-neutral codes. Both methods are stateless and
 * can be called in any order.
 */
using System.Windows.Input;

namespace Zenvitor.ZenbeVex.WPF
{
    internal static class KeyBoardHelper
    {
        /// <summary>
        /// Side-neutral Win32 virtual-key codes for Shift, Ctrl and Alt (VK_MENU is the Alt key);
        /// ConvertSpecialVirtualKey returns these.
        /// </summary>
        private const int VK_SHIFT = 0x10;
        private const int VK_CONTROL = 0x11;
        private const int VK_MENU = 0x12;

        /// <summary>
        /// Side-specific codes, as KeyInterop.VirtualKeyFromKey produces for keys such as
        /// Key.LeftShift or Key.RightCtrl.
        /// </summary>
        private const int VK_LSHIFT = 0xA0;
        private const int VK_RSHIFT = 0xA1;
        private const int VK_LCONTROL = 0xA2;
        private const int VK_RCONTROL = 0xA3;
        private const int VK_LMENU = 0xA4;
        private const int VK_RMENU = 0xA5;

        /// <summary>
        /// On true, exactly one output is non-empty. keyStr holds text for digits, letters, Tab,
        /// Space, Shift, Ctrl, Alt and Oem3, and imgStr holds an image name for the four arrows.
        /// Any other key returns false with both outputs empty, which callers treat as a rejected
        /// key.
        /// </summary>
        public static bool ConvertKey(Key inputKey, out string keyStr, out string imgStr)
        {
            keyStr = imgStr = "";
            if (inputKey >= Key.D0 && inputKey <= Key.D9)
            {
                // Digit keys are contiguous in the Key enum, so the offset is the digit itself:
                // Key.D7 - Key.D0 gives 7, shown as "7".
                keyStr = (inputKey - Key.D0).ToString();
                return true;
            }
            if (inputKey >= Key.A && inputKey <= Key.Z)
            {
                // Letters are contiguous too: Key.C gives num 2, and 'A' + 2 is 'C'.
                int num = (int)inputKey - (int)Key.A;
                keyStr = ((char)('A' + num)).ToString();
                return true;
            }
            if (inputKey == Key.Up)
            {
                imgStr = "ArrowUp";
                return true;
            }
            if (inputKey == Key.Left)
            {
                imgStr = "ArrowLeft";
                return true;
            }
            if (inputKey == Key.Right)
            {
                imgStr = "ArrowRight";
                return true;
            }
            if (inputKey == Key.Down)
            {
                imgStr = "ArrowDown";
                return true;
            }
            if (inputKey == Key.Tab)
            {
                keyStr = "Tab";
                return true;
            }
            if (inputKey == Key.Space)
            {
                keyStr = "Space";
                return true;
            }
            // Left and right variants share one caption, so both sides of a modifier look the
            // same.
            if (inputKey == Key.LeftShift)
            {
                keyStr = "Shift";
                return true;
            }
            if (inputKey == Key.RightShift)
            {
                keyStr = "Shift";
                return true;
            }
            if (inputKey == Key.LeftCtrl)
            {
                keyStr = "Ctrl";
                return true;
            }
            if (inputKey == Key.RightCtrl)
            {
                keyStr = "Ctrl";
                return true;
            }
            if (inputKey == Key.LeftAlt)
            {
                keyStr = "Alt";
                return true;
            }
            if (inputKey == Key.RightAlt)
            {
                keyStr = "Alt";
                return true;
            }
            if (inputKey == Key.Oem3)
            {
                keyStr = "~";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Other values pass through unchanged, including -1; for example 0xA3 (right Ctrl) becomes
        /// 0x11.
        /// </summary>
        public static int ConvertSpecialVirtualKey(int virtualKey)
        {
            if (virtualKey == VK_LSHIFT || virtualKey == VK_RSHIFT)
            {
                return VK_SHIFT;
            }
            if (virtualKey == VK_LCONTROL || virtualKey == VK_RCONTROL)
            {
                return VK_CONTROL;
            }
            if (virtualKey == VK_LMENU || virtualKey == VK_RMENU)
            {
                return VK_MENU;
            }
            return virtualKey;
        } 
    }
}
