/*
 * Converts screen points into mouse input reports under REPORT_ID_MOUSE in two layouts. The 5-byte
 * relative report holds a button byte, two signed moves and a zero byte. The 7-byte report holds a
 * button byte, little-endian 16-bit X and Y, and a wheel byte. Both methods remap the point by
 * rotateState, and CreateMouseEvent2 logs each converted position through LogUtil.
 */
using System;

namespace BLEService
{
    class MouseEvent
    {
        static private byte reportId = HidReportDesc.REPORT_ID_MOUSE;
        static private int eventLen = HidReportDesc.DATA_LEN_MOUSE;
        static private int eventLen2 = HidReportDesc.DATA_LEN_MOUSE2;
        /// <summary>
        /// Only stateType 1 produces movement. The point's offset from the centre is scaled by 255
        /// over the matching dimension, so an edge gives about ±127. For example, with rotateState
        /// 0, width 1080 and x 1000, the offset is 460 and 460*255/1080 = 108. A zero width or
        /// height throws DivideByZeroException on this path.
        /// </summary>
        public static byte[] CreateMouseEvent1(int stateType, int x, int y, int width, int height, int rotateState)
        {
            var temp1 = width / 2;
            var temp2 = height / 2;
            var offsetX = -1;
            var relativeX = 0;
            var relativeY = 0;
            Byte relX = 0;
            Byte relY = 0;

            Byte[] actual = new Byte[eventLen];
            actual[0] = reportId;



            if (stateType == 1)
            {
                //走位
                actual[1] = 0x01;
                // With temp1 and temp2 as the half sizes, rotation 0 sends x-temp1 to byte 2 and
                // y-temp2 to byte 3. Rotation 1 sends temp2-y and x-temp1, rotation 2 sends
                // temp1-x and temp2-y, and rotation 3 sends y-temp2 and temp1-x.
                if (rotateState == 0)
                {
                    var targetY = x - temp1;
                    offsetX = y - temp2;
                    relativeY = targetY * 255 / width;
                    relativeX = offsetX * 255 / height;

                }
                else if (rotateState == 1)
                {
                    var targetY = temp2 - y;
                    offsetX = x - temp1;
                    relativeY = targetY * 255 / height;
                    relativeX = offsetX * 255 / width;
                }
                else if (rotateState == 2)
                {
                    var targetY = temp1 - x;
                    offsetX = temp2 - y;

                    relativeY = targetY * 255 / width;
                    relativeX = offsetX * 255 / height;
                }
                else if (rotateState == 3)
                {
                    var targetY = y - temp2;
                    offsetX = temp1 - x;
                    relativeY = targetY * 255 / height;
                    relativeX = offsetX * 255 / width;
                }
            }
            else if (stateType == 2)
            {
                //单击
                actual[1] = 0x00;

            }else if (stateType == 3)
            {
                //双击
                actual[1] = 0x01;
            }

            // The mask keeps the two's-complement low byte, so -108 is sent as 0x94. The value
            // held in relativeY goes to byte 2, and relativeX goes to byte 3.
            relX = (Byte)(relativeY & 0Xff);
            relY = (Byte)(relativeX & 0Xff);

            actual[2] = relX;
            actual[3] = relY;
            
            actual[4] = 0;
            return actual;
        }
        /// <summary>
        /// Scales the point from width by height into devWidth by devHeight. Rotations 1 to 3 swap
        /// the axes and/or mirror them by subtracting from the device size. For example,
        /// rotateState 0 with x 540, width 1080 and devWidth 4096 gives 2048. The product is formed
        /// in int before the division, and a rotateState outside 0 to 4 leaves both coordinates at
        /// -1.
        /// </summary>
        public static byte[] CreateMouseEvent2(int eventType, int x, int y, int width, int height, int devWidth, int devHeight, int rotateState)
        {
            Byte[] actual = new Byte[eventLen2];
            actual[0] = reportId;

            byte buttonState = 0;
            byte wheel = 0;

            Int16 turnX = -1;
            Int16  turnY = -1;

            if (rotateState == 0)
            {
                turnX = (Int16)(x * devWidth / width);
                turnY =(Int16)( y * devHeight / height);

            }
            else if (rotateState == 1)
            {

                turnY = (Int16)(x * devHeight / width);
                turnX = (Int16)(y * devWidth / height);
                turnX = (Int16)(devWidth - turnX);

            }
            else if (rotateState == 2)
            {
                turnX = (Int16)(x * devWidth / width);
                turnY = (Int16)(y * devHeight / height);
                turnX = (Int16)(devWidth - turnX);
                turnY = (Int16)(devHeight - turnY);
           
            }
            else if (rotateState == 3)
            {
                turnY = (Int16)(x * devHeight / width);
                turnX = (Int16)(y * devWidth / height);
                turnY = (Int16)(devHeight - turnY);
            }
            else if (rotateState == 4)
            {
                turnX = (Int16)(x * devHeight / width);
                turnY = (Int16)(y * devWidth / height);
            }

            // Split into little-endian bytes: 2048 gives 0x00 then 0x08, and -1 gives 0xFF, 0xFF.
            Byte lowX = (Byte)(turnX & 0xff);
            Byte highX = (Byte)(turnX >> 8 & 0xff);

            Byte lowY = (Byte)(turnY & 0xff);
            Byte highY = (Byte)(turnY >> 8 & 0xff);
            // eventType 1 sends button byte 1, and 2 sends button byte 0 with the position zeroed.
            // 7 sends button byte 3, a zero position and wheel 100. 0, 3 and unmatched values send
            // button byte 0 with the position.
            if (eventType == 0)//contact
            {
                buttonState = 3;// only touch down ,not up
                buttonState = 0;

            }
            else if (eventType == 1)//up
            {
                buttonState = 1;

            }
            else if (eventType == 2)//release
            {
                buttonState = 0;// only touch up, not down
                lowY = 0;
                highY = 0;
                lowX = 0;
                highX = 0;
            }
            else if (eventType == 3)//move
            {
                buttonState = 0;

            } else if (eventType == 7)
            {
                buttonState = 3;// only touch down ,not up
                wheel = 100;
                lowY = 0;
                highY = 0;
                lowX = 0;
                highX = 0;
            }

            actual[1] = buttonState;
            actual[2] = lowX;
            actual[3] = highX;
            actual[4] = lowY;
            actual[5] = highY;
            actual[6] = wheel;
            LogUtil.WriteLog("position(" + turnX.ToString() + "," + turnY.ToString() + ")");
            return actual;
        }
    }


}
