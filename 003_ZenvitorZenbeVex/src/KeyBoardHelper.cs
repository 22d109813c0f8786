/*
 * Forwards Windows keyboard messages for a mirrored device to MirrorLib. FilterMessage first keeps
 * only the one message per keystroke that should count. The key is then routed to one of two
 * mappings. The input mapping types characters: letters take their case from Caps Lock and Shift,
 * and Ctrl+V pastes clipboard text. The direct mapping sends key events. Both mappings send Home,
 * End, Insert, F3 and F4 as the same device key events.
 */
namespace Zenvitor.ZenbeVex
{
    using Zenvitor.ZenbeVex.Mirror;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public static class KeyBoardHelper
    {
        /// <summary>
        /// This is a character code, not a virtual key: Ctrl+V arrives in WM_CHAR as 22. So it is
        /// matched only on character messages.
        /// </summary>
        private const int CTRL_V = 22;
        /// <summary>
        /// Windows virtual-key codes, compared with the wParam of the message. Digit and letter
        /// keys are handled by range, not by constant.
        /// </summary>
        private const int VK_BACK = 0x08;
        private const int VK_RETURN = 0x0D;
        private const int VK_SHIFT = 0x10;
        private const int VK_CONTROL = 0x11;
        private const int VK_SPACE = 0x20;
        private const int VK_DELETE = 0x2E;
        private const int VK_LEFT = 0x25;
        private const int VK_UP = 0x26;
        private const int VK_RIGHT = 0x27;
        private const int VK_DOWN = 0x28;
        private const int VK_HOME = 0x24;
        private const int VK_END = 0x23;
        private const int VK_INSERT = 0x2D;
        private const int VK_F3 = 0x72;
        private const int VK_F4 = 0x73;

        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(KeyBoardHelper));

        /// <summary>
        /// Fills a 256-byte array indexed by virtual-key code with the keyboard state of the
        /// calling thread. Both status properties take a fresh snapshot on each read.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetKeyboardState(byte[] pbKeyState);

        private static bool CapsLockStatus
        {
            get
            {
                byte[] r = new byte[256];
                GetKeyboardState(r);
                // Only the low (toggle) bit counts; the high bit, set while the key is held, is
                // ignored.
                return (r[0x14] & 1) == 1;
            }
        }

        private static bool ShiftStatus
        {
            get
            {
                byte[] r = new byte[256];
                GetKeyboardState(r);
                // The high bit is set while the key is held.
                return (r[0x10] & 0x80) == 0x80;
            }
        }

        /// <summary>
        /// Messages with no device id, or ones FilterMessage rejects, are dropped. inputEnabled
        /// chooses text input over key events.
        /// </summary>
        public static void KeyboardMsgToMirrorControl(string deviceIdentify, int msg, int wParam, bool inputEnabled)
        {
            if (string.IsNullOrEmpty(deviceIdentify)) return;

            if (!FilterMessage(msg, wParam)) return;

            if (inputEnabled)
            {
                KeyboardMsgToMirrorControlViaInput(deviceIdentify, wParam);
            }
            else
            {
                KeyboardMsgToMirrorControlDirect(deviceIdentify, wParam);
            }
        }

        /// <summary>
        /// Maps only the arrow keys and Delete. Any other key returns false and sets andoridKey to
        /// 0. Example: VK_LEFT gives true with (int)KeybdEventType.LEFT_TYPE.
        /// </summary>
        public static bool VirtualKeyToAndroidDefined(int virtualKey, out int andoridKey)
        {
            var result = true;
            andoridKey = 0;
            switch (virtualKey)
            {
                case VK_LEFT:
                    andoridKey = (int)KeybdEventType.LEFT_TYPE;
                    break;
                case VK_UP:
                    andoridKey = (int)KeybdEventType.UP_TYPE;
                    break;
                case VK_RIGHT:
                    andoridKey = (int)KeybdEventType.RIGHT_TYPE;
                    break;
                case VK_DOWN:
                    andoridKey = (int)KeybdEventType.DOWN_TYPE;
                    break;
                case VK_DELETE:
                    andoridKey = (int)KeybdEventType.DELETE_TYPE;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Named keys are sent as key events with -1 as the key value. Insert, F3 and F4 stand for
        /// the device power, menu and app-switch keys. Ctrl+V passes the filter but matches no case
        /// and no range here, so it has no effect in this mode.
        /// </summary>
        private static void KeyboardMsgToMirrorControlDirect(string deviceIdentify, int wParam)
        {
            // 目前的映射配置情况
            switch (wParam)
            {
                // 回车
                case VK_RETURN:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.ENTER_TYPE, -1, 1);
                    break;
                // 删除
                case VK_BACK:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.BACKSPACE_TYPE, -1, 1);
                    break;
                // 空格
                case VK_SPACE:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.SPACE_TYPE, -1, 1);
                    break;
                // Delete键
                case VK_DELETE:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.DELETE_TYPE, -1, 1);
                    break;
                // 上
                case VK_UP:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.UP_TYPE, -1, 1);
                    break;
                // 下
                case VK_DOWN:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.DOWN_TYPE, -1, 1);
                    break;
                // Left
                case VK_LEFT:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.LEFT_TYPE, -1, 1);
                    break;
                // Right
                case VK_RIGHT:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.RIGHT_TYPE, -1, 1);
                    break;
                // Home
                case VK_HOME:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.HOME_TYPE, -1, 1);
                    break;
                // End
                case VK_END:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.END_TYPE, -1, 1);
                    break;
                // Insert
                case VK_INSERT:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.POWER_TYPE, -1, 1);
                    break;
                // F3
                case VK_F3:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.MENU_TYPE, -1, 1);
                    break;
                // F4
                case VK_F4:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.APP_SWITCH_TYPE, -1, 1);
                    break;
            }

            // Digit codes 0x30 to 0x39 and letter codes 0x41 to 0x5A equal ASCII '0' to '9' and
            // 'A' to 'Z', so they are sent as the key value. No named key falls in these ranges,
            // so no key is sent twice. Letters always go as upper-case codes here.
            if (wParam >= 0x30 && wParam <= 0x39)
            {
                log.DebugFormat("Key board num direct: {0}.", wParam);
                MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.DIGIT_TYPE, wParam, 1);
            }
            else if (wParam >= 0x41 && wParam <= 0x5A)
            {
                log.DebugFormat("Key board char direct: {0}.", wParam);
                MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.CHAR_TYPE, wParam, 1);
            }
        }

        /// <summary>
        /// Prefers character input. Return, Backspace, Space, digits and letters are typed as
        /// characters. Delete and the arrows pass KeybdEventType values through the character call.
        /// The remaining named keys are sent as the same key events as in direct mode.
        /// </summary>
        private static void KeyboardMsgToMirrorControlViaInput(string deviceIdentify, int wParam)
        {
            switch (wParam)
            {
                // Ctrl+v
                case CTRL_V:
                    InputTextFromClipboard(deviceIdentify);
                    break;
                // 回车
                case VK_RETURN:
                    // VK_RETURN (0x0D) and VK_BACK (0x08) equal ASCII carriage return and
                    // backspace, so the virtual-key code serves as the character.
                    MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, VK_RETURN);
                    break;
                // 删除
                case VK_BACK:
                    MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, VK_BACK);
                    break;
                // 空格
                case VK_SPACE:
                    MirrorLib.InputMirrorKeybdStringEx(deviceIdentify, " ");
                    break;
                // Delete键
                case VK_DELETE:
                    // The Delete and arrow cases send the KeybdEventType value cast to int through
                    // the character call, not the virtual-key code.
                    MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, (int)KeybdEventType.DELETE_TYPE);
                    break;
                // 上
                case VK_UP:
                    MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, (int)KeybdEventType.UP_TYPE);
                    break;
                // 下
                case VK_DOWN:
                    MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, (int)KeybdEventType.DOWN_TYPE);
                    break;
                // 左
                case VK_LEFT:
                    MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, (int)KeybdEventType.LEFT_TYPE);
                    break;
                // 右
                case VK_RIGHT:
                    MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, (int)KeybdEventType.RIGHT_TYPE);
                    break;
                // Home
                case VK_HOME:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.HOME_TYPE, -1, 1);
                    break;
                // End
                case VK_END:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.END_TYPE, -1, 1);
                    break;
                // Insert
                case VK_INSERT:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.POWER_TYPE, -1, 1);
                    break;
                // F3
                case VK_F3:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.MENU_TYPE, -1, 1);
                    break;
                // F4
                case VK_F4:
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.APP_SWITCH_TYPE, -1, 1);
                    break;
            }

            // Digits are typed as their ASCII codes. Shift is not considered here, so Shift+1
            // still types '1'.
            if (wParam >= 0x30 && wParam <= 0x39)
            {
                log.DebugFormat("Key board num input: {0}.", wParam);
                MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, wParam);
            }
            else if (wParam >= 0x41 && wParam <= 0x5A)
            {
                // Shift held inverts Caps Lock, as in a text box.
                var upper = CapsLockStatus != ShiftStatus;
                log.DebugFormat("Key board char input: {0}, {1}.", wParam, upper ? "Upper" : "Lower");
                // Adding VK_SPACE (0x20) turns uppercase ASCII into lowercase. Example: 'A' 0x41
                // becomes 'a' 0x61.
                MirrorLib.InputMirrorKeybdCharEx(deviceIdentify, upper ? wParam : wParam + VK_SPACE);
            }
        }

        /// <summary>
        /// Backspace, Space and Ctrl+V are accepted only from WM_CHAR. Every other key is accepted
        /// only from WM_KEYUP, so each keystroke is forwarded once. A held key repeats only for
        /// these three, since WM_KEYUP arrives once on release.
        /// </summary>
        private static bool FilterMessage(int msg, int wParam)
        {
            // This works because the WM_CHAR codes for backspace (0x08) and space (0x20) equal
            // VK_BACK and VK_SPACE. Any other WM_CHAR is rejected.
            if (wParam == VK_BACK || wParam == VK_SPACE || wParam == CTRL_V)
            {
                return msg == 258; //WM_CHAR
            }
            else
            {
                return msg == 257;//WM_KEYUP
            }
        }

        /// <summary>
        /// Empty or unreadable clipboard text sends nothing. Otherwise the whole string is typed on
        /// the device in one call.
        /// </summary>
        private static void InputTextFromClipboard(string deviceIdentify)
        {
            var t = ClipboardHelper.GetStrFromClipbaord();
            if (!string.IsNullOrEmpty(t))
            {
                MirrorLib.InputMirrorKeybdStringEx(deviceIdentify, t);
            }
        }
    }
}
