/*
 * Packs a 6-byte touch-screen report under REPORT_ID_SCREEN. It holds the low byte of stateType,
 * then x and y as little-endian 16-bit values with any higher bits dropped. stateType 0 zeroes
 * every byte after the ID.
 */
using System;

namespace BLEService
{
    class TouchEvent
    {
        static private byte touchReportId = HidReportDesc.REPORT_ID_SCREEN;
        static private int touchEventLen = (HidReportDesc.DATA_LEN_SCREEN);
       
        public static byte[] CreateTouchEvent(int stateType, int x, int y, int width, int height, int rotateState)
        {
            Byte[] actual = new Byte[touchEventLen];
          
          
            actual[0] = touchReportId;

            actual[1] = (Byte)(stateType & 0Xff);
            // For example, x 1000 gives 0xE8 then 0x03.
            actual[2] = (Byte)(x & 0Xff);
            actual[3] = (Byte)((x >> 8) & 0Xff);
            actual[4] = (Byte)(y & 0Xff);
            actual[5] = (Byte)((y >> 8) & 0Xff);
            if (stateType == 0)
            {
                actual[1] = 0;
                actual[2] = 0;
                actual[3] = 0;
                actual[4] = 0;
                actual[5] = 0;
            }
            return actual;
        }

       
    }
}
