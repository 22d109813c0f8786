/*
 * Builds fixed-size HID input reports for the two button report IDs defined in HidReportDesc,
 * choosing the payload from a small integer stateType. CreateButtonEvent1 returns the ID plus one
 * byte with at most one bit set, and CreateButtonEvent2 returns the ID plus four bytes of fixed
 * patterns. Each call allocates a fresh zeroed array. A stateType that matches no branch returns
 * that array untouched, so even byte 0 stays zero.
 */
using System;

namespace BLEService
{
    class ButtonEvent
    {
        static private byte reportId = HidReportDesc.REPORT_ID_BUTTON1;
        static private byte reportId2 = HidReportDesc.REPORT_ID_BUTTON2;
        /// <summary>
        /// Both lengths include the report ID byte: 2 means the ID plus one payload byte, and 5
        /// means the ID plus four.
        /// </summary>
        static private int eventLen = HidReportDesc.DATA_LEN_BUTTON1;
        static private int eventLen2 = HidReportDesc.DATA_LEN_BUTTON2;
        /// <summary>
        /// stateType 0 leaves every bit of byte 1 clear, and 1 to 6 each set a single bit: 1 sets
        /// bit 4 (0x10), 2 sets bit 5, 3 sets bit 7, 4 sets bit 6, 5 sets bit 1 and 6 sets bit 0.
        /// For example, stateType 3 returns {REPORT_ID_BUTTON1, 0x80}.
        /// </summary>
        public static byte[] CreateButtonEvent1(byte stateType, byte keyValue, byte metaKey = 0)
        {
            Byte[] actual = new Byte[eventLen];
            if (stateType == 0)
            {
                actual[0] = reportId;
                actual[1] = 0x00;
            }
            else if (stateType == 1)
            {
                actual[0] = reportId;
                actual[1] = 0x10;
            }
            else if (stateType == 2)
            {
                actual[0] = reportId;
                actual[1] = 0x20;
            }
            else if (stateType == 3)
            {
                actual[0] = reportId;
                actual[1] = 0x80;
            }
            else if (stateType == 4)
            {
                actual[0] = reportId;
                actual[1] = 0x40;
            }
            else if (stateType == 5)
            {
                actual[0] = reportId;
                actual[1] = 0x02;
            } else if (stateType == 6)
            {
                actual[0] = reportId;
                actual[1] = 0x01;
            }
            return actual;
        }
        public static byte[] CreateButtonEvent2(byte stateType, byte keyValue, byte metaKey = 0)
        {
            byte[] actual = new byte[eventLen2];


            // The temps are copied into the array before any shift runs, so stateTypes 7 through
            // 10 all return {ID, 0x01, 0x01, 0x01, 0x01}.
            byte temp1 = 0x01;
            byte temp2 = 0x01;
            byte temp3 = 0x01;
            byte temp4 = 0x01;
            if (stateType == 0)
            {
                actual[0] = reportId2;
                actual[1] = 0x00;
                actual[2] = 0x00;
                actual[3] = 0x00;
                actual[4] = 0x00;
            }
            else if (stateType == 7)
            {
                actual[0] = reportId2;
                actual[1] = temp1;
                actual[2] = temp2;
                actual[3] = temp3;
                actual[4] = temp4;
                temp1 = (byte)((temp1 << 2) & 0xff);
            }
            else if (stateType == 8)
            {
                actual[0] = reportId2;
                actual[1] = temp1;
                actual[2] = temp2;
                actual[3] = temp3;
                actual[4] = temp4;
                temp2 = (byte)((temp2 << 2) & 0xff);
            }
            else if (stateType == 9)
            {
                actual[0] = reportId2;
                actual[1] = temp1;
                actual[2] = temp2;
                actual[3] = temp3;
                actual[4] = temp4;
                temp3 = (byte)((temp3 << 2) & 0xff);
            }
            else if (stateType == 10)
            {
                actual[0] = reportId2;
                actual[1] = temp1;
                actual[2] = temp2;
                actual[3] = temp3;
                actual[4] = temp4;
            }
            else if (stateType == 11)
            {
                // Types 11 to 14 write constant patterns. 11 sets only byte 3 to 0x08, 12 fills
                // bytes 1 to 4 with 0x88, 13 sets byte 1 to 0x01, and 14 sets bytes 1 and 2 to
                // 0x40. stateType 0 leaves all four bytes zero.
                actual[0] = reportId2;
                actual[1] = 0x00;
                actual[2] = 0x00;
                actual[3] = 0x08;
                actual[4] = 0x00;
            }
            else if (stateType == 12)
            {
                actual[0] = reportId2;
                actual[1] = 0x88;
                actual[2] = 0x88;
                actual[3] = 0x88;
                actual[4] = 0x88;
            }
            else if (stateType == 13)
            {
                actual[0] = reportId2;
                actual[1] = 0x01;
                actual[2] = 0x00;
                actual[3] = 0x00;
                actual[4] = 0x00;
            }
            else if (stateType == 14)
            {
                actual[0] = reportId2;
                actual[1] = 0x40;
                actual[2] = 0x40;
                actual[3] = 0x00;
                actual[4] = 0x00;
            }
            
            return actual;
        }
    }
}
