/*
 * Produces 9-byte keyboard input reports under REPORT_ID_KEYBD. Byte 0 is the report ID, byte 1
 * the modifier bitmap and byte 2 a reserved zero. Byte 3 is the only key slot filled, and bytes 4
 * to 8 are zero. Callers can turn key names into usage values through the shared dictionary and
 * pass the result as keyValue. A modifier usage passed as a key is folded into the bitmap, and
 * stateType 0 turns the same call into an empty report.
 */
using System.Collections.Generic;
namespace BLEService
{
    public class KeybdEvent
    {
        /// <summary>
        /// This ID is written at byte 0 so the host matches the report to the keyboard collection
        /// declared with Report ID 3 in the descriptors.
        /// </summary>
        static private byte keybdReportId = HidReportDesc.REPORT_ID_KEYBD;
        /// <summary>
        /// Nine bytes is the report ID plus the keyboard body declared under ID 3 in both
        /// descriptors: one modifier byte, one reserved byte and six key bytes.
        /// </summary>
        static private int keybdEventLen = HidReportDesc.DATA_LEN_KEYBD;
        /// <summary>
        /// Values from 0xE0 to 0xE7 are modifier usages. Sent as keyValue they are moved into the
        /// modifier bitmap, since the key array's declared usage range ends at 0x65.
        /// Other entries above 0x65 fall outside that range. Lookups by name throw
        /// KeyNotFoundException for unknown names.
        /// </summary>
        public static Dictionary<string, byte> dictionary = new Dictionary<string, byte>()
        {
          {"KEY_0", 0x27},
          {"KEY_1", 0x1e},
          {"KEY_2", 0x1f},
          {"KEY_3", 0x20},
          {"KEY_4", 0x21},
          {"KEY_5", 0x22},
          {"KEY_6", 0x23},
          {"KEY_7", 0x24},
          {"KEY_8", 0x25},
          {"KEY_9", 0x26},
          {"KEY_102ND", 0x64},
          {"KEY_AGAIN", 0x79},
          {"KEY_APOSTROPHE", 0x34},
          {"KEY_A", 0x04},
          {"KEY_BACKSLASH", 0x32},
          {"KEY_BACKSPACE", 0x2a},
          {"KEY_BACK", 0xf1},
          {"KEY_B", 0x05},
          {"KEY_CALC", 0xfb},
          {"KEY_CAPSLOCK", 0x39},
          {"KEY_COFFEE", 0xf9},
          {"KEY_COMMA", 0x36},
          {"KEY_COMPOSE", 0x65},
          {"KEY_COPY", 0x7c},
          {"KEY_CUT", 0x7b},
          {"KEY_C", 0x06},
          {"KEY_DELETE", 0x4c},
          {"KEY_DOT", 0x37},
          {"KEY_DOWN", 0x51},
          {"KEY_D", 0x07},
          {"KEY_EDIT", 0xf7},
          {"KEY_EJECTCD", 0xec},
          {"KEY_END", 0x4d},
          {"KEY_ENTER", 0x28},
          {"KEY_EQUAL", 0x2e},
          {"KEY_ESC", 0x29},
          {"KEY_E", 0x08},
          {"KEY_F1", 0x3a},
          {"KEY_F2", 0x3b},
          {"KEY_F3", 0x3c},
          {"KEY_F4", 0x3d},
          {"KEY_F5", 0x3e},
          {"KEY_F6", 0x3f},
          {"KEY_F7", 0x40},
          {"KEY_F8", 0x41},
          {"KEY_F9", 0x42},
          {"KEY_F10", 0x43},
          {"KEY_F11", 0x44},
          {"KEY_F12", 0x45},
          {"KEY_F13", 0x68},
          {"KEY_F14", 0x69},
          {"KEY_F15", 0x6a},
          {"KEY_F16", 0x6b},
          {"KEY_F17", 0x6c},
          {"KEY_F18", 0x6d},
          {"KEY_F19", 0x6e},
          {"KEY_F20", 0x6f},
          {"KEY_F21", 0x70},
          {"KEY_F22", 0x71},
          {"KEY_F23", 0x72},
          {"KEY_F24", 0x73},
          {"KEY_FIND", 0xf4},
          {"KEY_FORWARD", 0xf2},
          {"KEY_FRONT", 0x77},
          {"KEY_F", 0x09},
          {"KEY_GRAVE", 0x35},
          {"KEY_G", 0x0a},
          {"KEY_HANGEUL", 0x90},
          {"KEY_HANJA", 0x91},
          {"KEY_HELP", 0x75},
          {"KEY_HENKAN", 0x8a},
          {"KEY_HIRAGANA", 0x93},
          {"KEY_HOME", 0x4a},
          {"KEY_H", 0x0b},
          {"KEY_INSERT", 0x49},
          {"KEY_I", 0x0c},
          {"KEY_J", 0x0d},
          {"KEY_KATAKANAHIRAGANA", 0x88},
          {"KEY_KATAKANA", 0x92},
          {"KEY_KP0", 0x62},
          {"KEY_KP1", 0x59},
          {"KEY_KP2", 0x5a},
          {"KEY_KP3", 0x5b},
          {"KEY_KP4", 0x5c},
          {"KEY_KP5", 0x5d},
          {"KEY_KP6", 0x5e},
          {"KEY_KP7", 0x5f},
          {"KEY_KP8", 0x60},
          {"KEY_KP9", 0x61},
          {"KEY_KPASTERISK", 0x55},
          {"KEY_KPCOMMA", 0x85},
          {"KEY_KPDOT", 0x63},
          {"KEY_KPENTER", 0x58},
          {"KEY_KPEQUAL", 0x67},
          {"KEY_KPJPCOMMA", 0x8c},
          {"KEY_KPMINUS", 0x56},
          {"KEY_KPPLUS", 0x57},
          {"KEY_KPSLASH", 0x54},
          {"KEY_K", 0x0e},
          {"KEY_LEFTALT", 0xe2},
          {"KEY_LEFTBRACE", 0x2f},
          {"KEY_LEFTCTRL", 0xe0},
          {"KEY_LEFTMETA", 0xe3},
          {"KEY_LEFTSHIFT", 0xe1},
          {"KEY_LEFT", 0x50},
          {"KEY_L", 0x0f},
          {"KEY_MINUS", 0x2d},
          {"KEY_MUHENKAN", 0x8b},
          {"KEY_MUTE", 0xef},
          {"KEY_M", 0x10},
          {"KEY_NEXTSONG", 0xeb},
          {"KEY_NUMLOCK", 0x53},
          {"KEY_N", 0x11},
          {"KEY_OPEN", 0x74},
          {"KEY_O", 0x12},
          {"KEY_PAGEDOWN", 0x4e},
          {"KEY_PAGEUP", 0x4b},
          {"KEY_PASTE", 0x7d},
          {"KEY_PAUSE", 0x48},
          {"KEY_PLAYPAUSE", 0xe8},
          {"KEY_POWER", 0x66},
          {"KEY_PREVIOUSSONG", 0xea},
          {"KEY_PROPS", 0x76},
          {"KEY_P", 0x13},
          {"KEY_Q", 0x14},
          {"KEY_REFRESH", 0xfa},
          {"KEY_RESERVED", 0x00},
          {"KEY_RIGHTALT", 0xe6},
          {"KEY_RIGHTBRACE", 0x30},
          {"KEY_RIGHTCTRL", 0xe4},
          {"KEY_RIGHTMETA", 0xe7},
          {"KEY_RIGHTSHIFT", 0xe5},
          {"KEY_RIGHT", 0x4f},
          {"KEY_RO", 0x87},
          {"KEY_R", 0x15},
          {"KEY_SCROLLDOWN", 0xf6},
          {"KEY_SCROLLLOCK", 0x47},
          {"KEY_SCROLLUP", 0xf5},
          {"KEY_SEMICOLON", 0x33},
          {"KEY_SLASH", 0x38},
          {"KEY_SLEEP", 0xf8},
          {"KEY_SPACE", 0x2c},
          {"KEY_STOPCD", 0xe9},
          {"KEY_STOP", 0xf3},
          {"KEY_SYSRQ", 0x46},
          {"KEY_S", 0x16},
          {"KEY_TAB", 0x2b},
          {"KEY_T", 0x17},
          {"KEY_UNDO", 0x7a},
          {"KEY_UP", 0x52},
          {"KEY_U", 0x18},
          {"KEY_VOLUMEDOWN", 0xee},
          {"KEY_VOLUMEUP", 0xed},
          {"KEY_V", 0x19},
          {"KEY_WWW", 0xf0},
          {"KEY_W", 0x1a},
          {"KEY_X", 0x1b},
          {"KEY_YEN", 0x89},
          {"KEY_Y", 0x1c},
          {"KEY_ZENKAKUHANKAKU", 0x94},
          {"KEY_Z", 0x1d}
        };

        /// <summary>
        /// Only one non-modifier key is carried per call, since bytes 4 to 8 are always zero. For
        /// example, KEY_A (0x04) with metaKey 0x02 yields {3, 0x02, 0, 0x04, 0, 0, 0, 0, 0}.
        /// </summary>
        public static byte[] CreateKeybdEvent(byte stateType, byte keyValue, byte metaKey)
        {
            // A new array is allocated on each call, so a returned report is not shared with later
            // calls.
            byte[] actual = new byte[keybdEventLen];
            actual[0] = keybdReportId;
            // metaKey is copied as given, so any modifier bits the caller wants held must already
            // be set in it.
            actual[1] = metaKey;
            actual[2] = 0x00;
            actual[3] = keyValue;
            actual[4] = 0x00;
            actual[5] = 0x00;
            actual[6] = 0x00;
            actual[7] = 0x00;
            actual[8] = 0x00;
            // A modifier usage given as keyValue is set as its bit in the modifier bitmap.
            if (keyValue >= 0xe0 && keyValue <= 0xe7)
            {
                // The bit index is keyValue minus 0xE0, so 0xE0 sets bit 0 and 0xE7 sets bit 7.
                // For KEY_LEFTSHIFT (0xE1) with metaKey 0, byte 1 becomes 0x02. The OR keeps the
                // bits from metaKey, and byte 3 is cleared so the modifier is not also sent as a
                // key usage.
                actual[1] |= (byte)(1 << (keyValue - 0xe0));
                actual[3] = 0x00;
            }
            // stateType 0 overrides both the metaKey argument and the modifier folding, leaving
            // bytes 1 to 8 all zero with only the ID set. Every other stateType value is treated
            // alike and keeps the key data.
            if (stateType == 0)
            {
                actual[1] = 0;
                actual[3] = 0;
            }
                
            return actual;
        }
    }
}
