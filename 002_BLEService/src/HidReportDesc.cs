namespace BLEService
{
    /// <summary>
    /// Holds the HID-over-GATT values. The report IDs and data lengths here must stay in step with
    /// both descriptor tables, because the event builders size their arrays and fill byte 0 from
    /// these constants.
    /// </summary>
    class HidReportDesc
    {
        public const int Version_IOS_135_Below = 1;
        public const int Version_IOS_135_Above = 2;
        public const byte REPORT_ID_MOUSE = 2;
        public const byte REPORT_ID_KEYBD = 3;
        public const byte REPORT_ID_BUTTON1 = 4;
        public const byte REPORT_ID_BUTTON2 = 5;
        public const byte REPORT_ID_SCREEN = 6;

        /// <summary>
        /// Lengths include the leading report-ID byte. Keyboard: 1 ID, 1 modifier, 1 reserved and 6
        /// key bytes, 9 in all. Button1: ID plus 8 one-bit usages, 2. Button2: ID plus 24 bits plus
        /// 3 padding bits rounded up to bytes, 5.
        /// </summary>
        public const byte DATA_LEN_KEYBD = 9;
        public const byte DATA_LEN_MOUSE = 5;
        /// <summary>
        /// Mouse2 matches descriptor 2: ID, button byte, two 16-bit axes and an 8-bit wheel,
        /// 1+1+4+1 = 7. Mouse (5) matches descriptor 1: ID, button byte, X, Y and wheel at 8 bits
        /// each.
        /// </summary>
        public const byte DATA_LEN_MOUSE2 = 7;
        /// <summary>
        /// Screen: ID, one byte of tip, in-range, 5-bit contact ID and confidence (1+1+5+1 = 8
        /// bits), then 16-bit X and Y, 1+1+2+2 = 6.
        /// </summary>
        public const byte DATA_LEN_SCREEN = 6;
        public const byte DATA_LEN_BUTTON1 = 2;
        public const byte DATA_LEN_BUTTON2 = 5;
        public const uint uuid = 0x00002908;

        public HidReportDesc()
        {

        }

        /// <summary>
        /// Descriptor with keyboard (3), relative mouse (2), two consumer collections (4, 5) and an
        /// absolute touch screen (6). Every Report ID tag must be unique and each field layout must
        /// match the byte layout the event builders produce, or the host misreads reports.
        /// </summary>
        public static byte[] ReportDescriptorValue1 = new byte[]
        {
            0x05, 0x01,     /*  Usage Page (Generic Desktop)         */
            0x09, 0x06, /* Usage (Keyboard) */
            0xA1, 0x01, /* Collection (Application) */
            0x85, 0x03, /* Report ID (3) */

            0x05, 0x07,     /*  Usage Page (Key)                     */
            0x19, 0xE0,     /* Usage Minimum (KB Leftcontrol)       */
            0x29, 0xE7,     /* Usage Maxmimum (KB Rightcontrol)     */
            0x15, 0x00,     /* Logical Minimum (0)                  */
            0x25, 0x01,     /* Logical Maximum (1)                  */
            0x75, 0x01,     /* Report Size (1 bit)                  */
            0x95, 0x08,     /* Report Count (8 bit)                 */
            0x81, 0x02,     /* Input (Data,Variable,Absolute)       */
            0x95, 0x01,
            0x75, 0x08,
            0x81, 0x03,     /*  OUT一个8bit的保留字节               */
            0x95, 0x05,     /* 5个LED指示灯                         */
            0x75, 0x01,     /* 1bit                                 */
            0x05, 0x08,     /* LEDs page                            */
            0x19, 0x01,     /* Usage Minimum (01) - Num Lock        */
            0x29, 0x05,     /* Usage Maxmimum (05) - Kana           */
            0x91, 0x02,     /* Output(2)                            */
            0x95, 0x01,     /* report count 1                       */
            0x75, 0x03,     /* 3bits                                */
            0x91, 0x03,     /* Output(3)                            */
            0x95, 0x06,     /* report count 6                       */
            0x75, 0x08,     /* 8bit                                 */

            0x15, 0x00,     /* 6 bytes */
            0x25, 0xFF,

            0x05, 0x07,     /*  Usage (Key Codes)                    */
            0x19, 0x00,     /* 开始 */

            0x29, 0x65,     /* 结束 */
            0x81, 0x00,     /* Input (Data,Array) 键                */

            0xc0,        /*   End Collection                       */

            0x05, 0x01, /* Usage Page (Generic Desktop) */
            0x09, 0x02, /* Usage (Mouse) */
            0xA1, 0x01, /* Collection (Application) */
            0x85, 0x2, /* Report ID (2) */
            0x09, 0x01, /* Usage (Pointer) */

            0xA1, 0x02, /* Collection (Logical) */
            0x05, 0x09, /* 用途页 (按钮) */
            0x19, 0x01, /* 指定按钮编号 0x01 被使用 */
            0x29, 0x03, /* 指定按钮编号 0x03 被使用 */
            0x15, 0x00, /* 逻辑最小值 (0) */
            0x25, 0x01, /* 逻辑最大值 (1) */
            0x95, 0x05, /* Report Count (5) */
            0x75, 0x01, /* Report Size (1) */
            0x81, 0x02, /* 输入 (数据,变量,绝对的) 5个按钮 */
            0x95, 0x01, /* Report Count (1) */
            0x75, 0x03, /* Report Size (3) */
            0x81, 0x03, /* 输入 (常量) 以补足一个字节 */

            0x05, 0x01, /* 用途页, 通用桌面设备 */
            0x09, 0x30, /* 指定用途 X */
            0x09, 0x31, /* 指定用途 Y */
            0x09, 0x38, /* 指定用途 Wheel */
            0x15, 0x81, /* 逻辑最小值 -127 */
            0x25, 0x7F, /* 逻辑最大值 127 */
            0x75, 0x08, /* 字段长度 (8) 3个字节长度,每个字节一个信号*/
            0x95, 0x03, /* 字段数量 (3) 3个信号*/
            0x81, 0x06, /* Input (Data,Variable,Relative) */

            0xc0,        /*   End Collection                       */

            0xC0, /* End Collection */

            0x05, 0x0C, /* Usage (Consumer Devices) */
            0x09, 0x01, /* Usage (Consumer Control) */
            0xA1, 0x01, /* Collection (Application) */
            0x85, 0x04, /* Report ID (4) */
            0x05, 0x0C,/* Usage Page (消费者设备页) */
            0x15, 0x00,/* 逻辑最小值 0x00 (0) */
            0x25, 0x01,/* 逻辑最大值 0x01 (1) */
            0x95, 0x08,/* Report Count (8) */
            0x75, 0x01, /* Report Size (1) */
            0x09, 0xB6,/* Usage 上一首 (Scan Previous Track) */
            0x09, 0xB5,/* Usage 下一首 (Scan Next Track) */
            0x09, 0xCD,/* Usage 播放/暂停 (Play/Pause) */
            0x09, 0xE2,/* Usage 静音 (Mute) */
            0x09, 0xE9,/* Usage 音量加(Volume Increment) */
            0x09, 0xEA,/* Usage 音量减 (Volume Decrement) */
            0x09, 0x6F,/* Usage 亮度加 (Display Brightness Increment)*/
            0x09, 0x70,/* Usage 亮度减 (Display Brightness Decrement)*/
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0xC0,         /*   End Collection 结束集合              */

            0x05, 0x0C,/* Usage (Consumer Devices) */
            0x09, 0x01,/* Usage (Consumer Control) 消费性设备-消费性控制*/
            0xA1, 0x01,/*集合(Application)*/
            0x85, 0x05,/* Report ID (5) */
            0x15, 0x00,/* 逻辑最小值 (0)*/
            0x25, 0x01,/* 逻辑最大值 (1) */
            0x75, 0x01,/* 字段大小(1)*/
            0x95, 0x18,/* 报告数量(24)*/
            0x0A, 0x40, 0x00,/* Usage AL Consumer Control Configuration 消费性控制配置*/
            0x0A, 0x92, 0x01,/* Usage AL Screen Saver 屏幕保护"*/
            0x0A, 0x83, 0x01,/* Usage AL Document Reader 文档阅读*/
            0x0A, 0x23, 0x02,/* Usage AC Home Consumer Browser 主页面"*/
            0x0A, 0x8A, 0x01,/* Usage AL Installed Applications 安装的应用程序*/
            0x0A, 0x82, 0x01,/* Usage AL Lock 锁*/
            0x0A, 0x21, 0x02,/* Usage AC Search (Consumer Browser) */
            0x0A, 0x24, 0x02,/* Usage AC Back (Consumer Browser) 后退*/
            0x0A, 0x25, 0x02,/* Usage AC Forward (Consumer Browser) 前进*/
            0x0A, 0x26, 0x02,/* Usage AC Stop (Consumer Browser) 停止（消费者浏览器）*/
            0x0A, 0x27, 0x02,/* Usage AC Refresh (Consumer Browser) 刷新 "*/
            0x09, 0xB6,/* Usage Scan Previous Track    扫描前一轨*/
            0x09, 0xB5,/* Usage Scan Next Track        扫描下一轨"*/
            0x09, 0xB7,/* Usage Stop    停止"*/
            0x09, 0xCD,/* Usage Play/Pause   播放/暂停*/
            0x09, 0xE9,/* Usage Volume Increment    音量增加"*/
            0x09, 0xEA,/* Usage Volume Decrement   音量减少"*/
            0x09, 0xE2,/* Usage Mute      静音"*/
            0x09, 0xB8, /* Usage: Eject 退出"*/
            0x09, 0x30,/* Usage: Power 电源*/
            0x0A, 0xB1, 0x01,/* Usage AL Customization of Desktop  桌面定制*/
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x95, 0x01,/* Report Count (1) */
            0x75, 0x03,/* Report Size (3) */
            0x81, 0x03,/* Input (Constant) padding */
            0xC0,         /*   End Collection 结束集合*/

            0x05, 0x0D,/* Usage Page (Digitizer) */
            0x09, 0x04,/* Usage (Touch Screen) */
            0xA1, 0x01,/* Collection (Application) */
            0x85, 0x06,/* Report ID (6) */
            0x09, 0x22,/* Usage (Finger) */
            0xA1, 0x00,/* Collection (Physical) */
            0x09, 0x42,/* Usage (Tip Switch) */
            0x15, 0x00,/* Logical Minimum (0) */
            0x25, 0x01,/* Logical Maximum (1) */
            0x75, 0x01,/* Report Size (1) */
            0x95, 0x01,/* Report Count (1) */
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x09, 0x32,/* Usage (In Range) */
            0x15, 0x00,/* Logical Minimum (0) */
            0x25, 0x01,/* Logical Maximum (1) */
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x09, 0x51,/* Usage (Contact Identifier) */
            0x75, 0x05,/* Report Size (5) */
            0x95, 0x01,/* Report Count (1) */
            0x16, 0x00, 0x00,/* Logical Minimum (0) */
            0x26, 0x10, 0x00,/* Logical Maximum (16) */
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x09, 0x47,/* Usage (Confidence) */
            0x75, 0x01,/* Report Size (1) */
            0x95, 0x01,/* Report Count (1) */
            0x15, 0x00,/* Logical Minimum (0) */
            0x25, 0x01,/* Logical Maximum (1) */
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x05, 0x01,/* Usage Page (Generic Desktop) */
            0x09, 0x30,/* Usage (X) */
            0x75, 0x10,/* Report Size (16) */
            0x95, 0x01,/* Report Count (1) */
            0x55, 0x0D,/* Unit Exponent (-3) */
            0x65, 0x33,/* Unit */
            0x35, 0x00,/* Physical Minimum (0) */
            0x46, 0x60, 0x17,/* Physical Maximum (5984) */
            0x26, 0xFF, 0x0F,/* Logical Maximum (4095) */
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x09, 0x31,/* Usage (Y) */
            0x75, 0x10,/* Report Size (16) */
            0x95, 0x01,/* Report Count (1) */
            0x55, 0x0D,/* Unit Exponent (-3) */
            0x65, 0x33,/* Unit */
            0x35, 0x00,/* Physical Minimum (0) */
            0x46, 0x26, 0x0E,/* Physical Maximum (3622) */
            0x26, 0xFF, 0x0F,/* Logical Maximum (4095) */
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x05, 0x0D,/* Usage Page (Digitizer) */
            0x09, 0x55,/* Usage (Contact Count Maximum) */
            0x25, 0x08,/* Logical Maximum (8) */
            0x75, 0x08,/* Report Size (8) */
            0x95, 0x01,/* Report Count (1) */
            0xB1, 0x02,/* Feature (Data,Variable,Absolute) */
            0xC0,         /*   End Collection   */
            0xC0,         /*   End Collection   */
        };
        /// <summary>
        /// Alternative descriptor with no touch collection and a mouse whose X and Y are 16 bits
        /// each (the 7-byte mouse report). Its top collection is Logical rather than Application.
        /// Reports must come from the builder that matches the descriptor that was published.
        /// </summary>
        public static byte[] ReportDescriptorValue2 = new byte[]
        {
            0x05, 0x01,/* Usage Page (Generic Desktop) 通用桌面页*/
            0x09, 0x01,/* Usage (Pointer) 指针*/
            0xA1, 0x02,/* Collection (Logical) 应用集合*/
            0x85, 0x2, /* Report ID (2)：2号报告数据*/
            0x09, 0x01, /* Usage (Pointer)*/

            0xA1, 0x02, /* Collection (Logical) 逻辑集合*/
            0x05, 0x09, /* Usage page (Button) 用途页:按钮*/
            0x19, 0x01, /* Usage minimum (1) 指定按钮编号0x01被使用*/
            0x29, 0x03, /* Usage maximum (3) 指定按钮编号0x03被使用*/
            0x15, 0x00, /* Logical Minimum (0) 逻辑最小值0x00*/
            0x25, 0x01, /* Logical Maximum (1) 逻辑最大值0x01*/
            0x45, 0x00, /* Physical Maximum (0) */
            0x65, 0x00, /* Unit (None) */
            0x95, 0x03, /* Count (3) 字段数量3*/
            0x75, 0x01, /* Size (1) */
            0x81, 0x02, /* 输入(数据,变量,绝对值)3个按钮*/
            0x95, 0x01, /* Count (1): 1个字段数量*/
            0x75, 0x05,/* Size (5) */
            0x81, 0x01, /* Input (Constant) padding */

            0x05, 0x01, /* Usage Page (Generic Desktop): 通用桌面页*/
            0x09, 0x30, /* Usage (X) 指定用途x*/
            0x09, 0x31, /* Usage (Y) 指定用途y*/
            0x15, 0x81, /* Logical Minimum (-127) */
            0x25, 0x7F, /* Logical Maxmimum (127)*/
            0x75, 0x10, /* Size (16) */
            0x95, 0x02, /* Count (2) 字段数量2*/
            0x81, 0x06, /* 输入(数据,变量,相对值) */
            0x09, 0x38,/* Usage (Wheel) */
            0x15, 0x81, /* Logical Minimum (-127) */
            0x25, 0x7F, /* Logical Maxmimum (127)*/
            0x75, 0x08, /* Size (8) */
            0x95, 0x01, /* Count (1) */
            0x81, 0x06,/* 输入 (数据,变量,相对的)*/

            0xc0,        /*   End Collection*/
            0xC0,        /*   End Collection*/

            0x05, 0x0C,/* Usage (Consumer Devices)*/
            0x09, 0x01,/* Usage (Consumer Control) 消费性设备-消费性控制*/
            0xA1, 0x01,/*集合(Application)*/
            0x85, 0x04,/* Report ID (4) */
            0x05, 0x0C,/* Usage Page (消费者设备页)*/
            0x15, 0x00,/* 逻辑最小值 0x00 (0)*/
            0x25, 0x01,/* 逻辑最大值 0x01 (1) */
            0x95, 0x08,/* Report Count (8) */
            0x75, 0x01, /* Report Size (1) */
            0x09, 0xB6,/* Usage 上一首 (Scan Previous Track) */
            0x09, 0xB5,/* Usage 下一首 (Scan Next Track) */
            0x09, 0xCD,/* Usage 播放/暂停 (Play/Pause) */
            0x09, 0xE2,/* Usage 静音 (Mute) */
            0x09, 0xE9,/* Usage 音量加(Volume Increment) */
            0x09, 0xEA,/* Usage 音量减 (Volume Decrement) */
            0x09, 0x6F,/* Usage 亮度加 (Display Brightness Increment)*/
            0x09, 0x70,/* Usage 亮度减 (Display Brightness Decrement)*/
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0xC0,         /*   End Collection 结束集合*/

            0x05, 0x0C,/* Usage (Consumer Devices) */
            0x09, 0x01,/* Usage (Consumer Control) 消费性设备-消费性控制*/
            0xA1, 0x01,/*集合(Application)*/
            0x85, 0x05,/* Report ID (5) */
            0x15, 0x00,/* 逻辑最小值 (0)*/
            0x25, 0x01,/* 逻辑最大值 (1) */
            0x75, 0x01,/* 字段大小(1)*/
            0x95, 0x18,/* 报告数量(24)*/
            0x0A, 0x40, 0x00,/* Usage AL Consumer Control Configuration 消费性控制配置*/
            0x0A, 0x92, 0x01,/* Usage AL Screen Saver 屏幕保护"*/
            0x0A, 0x83, 0x01,/* Usage AL Document Reader 文档阅读*/
            0x0A, 0x23, 0x02,/* Usage AC Home Consumer Browser 主页面"*/
            0x0A, 0x8A, 0x01,/* Usage AL Installed Applications 安装的应用程序*/
            0x0A, 0x82, 0x01,/* Usage AL Lock 锁*/
            0x0A, 0x21, 0x02,/* Usage AC Search (Consumer Browser) */
            0x0A, 0x24, 0x02,/* Usage AC Back (Consumer Browser) 后退*/
            0x0A, 0x25, 0x02,/* Usage AC Forward (Consumer Browser) 前进*/
            0x0A, 0x26, 0x02,/* Usage AC Stop (Consumer Browser) 停止（消费者浏览器）*/
            0x0A, 0x27, 0x02,/* Usage AC Refresh (Consumer Browser) 刷新 "*/
            0x09, 0xB6,/* Usage Scan Previous Track 扫描前一轨*/
            0x09, 0xB5,/* Usage Scan Next Track 扫描下一轨"*/
            0x09, 0xB7,/* Usage Stop 停止"*/
            0x09, 0xCD,/* Usage Play/Pause 播放/暂停*/
            0x09, 0xE9,/* Usage Volume Increment 音量增加"*/
            0x09, 0xEA,/* Usage Volume Decrement 音量减少"*/
            0x09, 0xE2,/* Usage Mute 静音"*/
            0x09, 0xB8, /* Usage Eject 退出"*/
            0x09, 0x30,/* Usage Power 电源*/
            0x0A, 0xB1, 0x01,/* Usage AL Customization of Desktop 桌面定制*/
            0x81, 0x02,/* Input (Data,Variable,Absolute) */
            0x95, 0x01,/* Report Count (1) */
            0x75, 0x03,/* Report Size (3) */
            0x81, 0x03,/* Input (Constant) padding */
            0xC0,         /*   End Collection 结束集合*/

            0x05, 0x01,     /*  Usage Page (Generic Desktop) 通用桌面页*/
            0x09, 0x06, /* Usage (Keyboard) 键盘*/
            0xA1, 0x01, /* Collection (Application) 应用集合*/
            0x85, 0x03, /* Report ID (3) */
            0x05, 0x07,     /* Usage Page (Key) 用途页:键盘按键页*/
            0x19, 0xE0,     /* Usage Minimum (KB Leftcontrol) 指定键盘编码左 ctrl被选中*/
            0x29, 0xE7,     /* Usage Maxmimum (KB Rightcontrol) 指定键盘编码右 ctrl被选中*/
            0x15, 0x00,     /* Logical Minimum (0)逻辑最小值0 */
            0x25, 0x01,     /* Logical Maximum (1) 逻辑最大值1*/
            0x75, 0x01,     /* Report Size (1 bit) 报告大小1bit*/
            0x95, 0x08,     /* Report Count (8 bit) 报告计数器8bit*/
            0x81, 0x02,     /* Input (Data,Variable,Absolute)  输入(数据,变量,绝对的)*/

            0x95, 0x01,/* 报告计数器*/
            0x75, 0x08,/* 报告大小*/
            0x81, 0x03,     /* 输入(常量，变量，绝对的) OUT一个8bit的保留字节　*/

            0x95, 0x05,     /* 报告计数器*/
            0x75, 0x01,     /* 报告大小 Report Size (1)*/
            0x05, 0x08,     /* LEDs page 指示灯用途页*/
            0x19, 0x01,     /* Usage Minimum (01) – Num Lock Num Lock 最小索引*/
            0x29, 0x05,     /* Usage Maxmimum (05) – Kana  Kana  */
            0x91, 0x02,     /* 输出(数据，变量，绝对的) Output(2)*/
            0x95, 0x01,     /* 报告计数器 report count 1*/
            0x75, 0x03,     /*报告大小 Report Size (3)*/
            0x91, 0x03,     /* 输出(常量,数组,绝对值) Output(3)*/
            0x95, 0x06, /* 报告计数器 report count 6*/
            0x75, 0x08, /* 报告大小 Report Size (8)*/

            0x15, 0x00, /* Logical Minimum 逻辑最小值0 6 bytes*/
            0x25, 0xFF, /* Logical Maximum 逻辑最大值255*/

            0x05, 0x07,     /* 用途页（键值页）Usage Page (Key Codes)*/
            0x19, 0x00,     /* Usage Minimum (Reserved (no event indicated))  */

            0x29, 0x65,     /* Usage Maxmimum (Keyboard Application)  */
            0x81, 0x00,     /* Input (Data,Array,Absolute)   */

            0xc0,        /*   End Collection   */
        };

        /// <summary>
        /// HID Information value: bcdHID 0x0111 little-endian (bytes 11 01), country code 0, flags
        /// 0x01.
        /// </summary>
        public static byte[] GattLocalCharacteristicValue = new byte[]
        {
            // HID Information
            0x11, 0x01, 0x00, 0x01,
        };

        /// <summary>
        /// Report Reference pairs a report ID with a type; here ID 1 and type 1 (input).
        /// </summary>
        public static byte[] GattLocalDescriptorValue = new byte[]
        {
            // Include
            0x01, 0x01,
        };

    }
}
