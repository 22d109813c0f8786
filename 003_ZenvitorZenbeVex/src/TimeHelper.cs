/*
 * Converts elapsed times into hours, minutes and seconds or into clock-style strings, and reports
 * the seconds since Program.StartTime.
 */
using System;

namespace Zenvitor.ZenbeVex
{
    public static class TimeHelper
    {
        /// <summary>
        /// 将毫秒数，转为小时，分钟，秒数
        /// </summary>
        public static void MillisecondToHourMinSec(long millisecond, out long hour, out long minute, out long second)
        {
            // Milliseconds are truncated and hours are not wrapped into days, e.g. 3725999 ms
            // gives 1 h, 2 min, 5 s.
            long secs = millisecond / 1000;

            hour = secs / 3600;
            minute = (secs % 3600) / 60;
            second = secs - hour * 3600 - minute * 60;
        }

        /// <summary>
        /// 将秒数转为时间字符串
        /// </summary>
        public static string SecondToFormattedTime(long totoalSeconds)
        {
            if (totoalSeconds < 0) return "";

            // Days appear only from 86400 seconds on, e.g. 90061 gives "1.01:01:01" and 3661 gives
            // "01:01:01".
            long day = totoalSeconds / 86400L;
            totoalSeconds -= (86400L * day);

            long hour = totoalSeconds / 3600L;
            long minute = (totoalSeconds % 3600L) / 60L;
            long second = totoalSeconds - hour * 3600L - minute * 60L;

            if (day > 0)
                return string.Format("{0}.{1:d2}:{2:d2}:{3:d2}", day, hour, minute, second);
            else
                return string.Format("{0:d2}:{1:d2}:{2:d2}", hour, minute, second);
        }

        /// <summary>
        /// 从运行开始到现在的秒数
        /// </summary>
        public static int SecondFormStart
        {
            get
            {
                // Whole seconds, truncated, measured on the local clock.
                return (int)(DateTime.Now - Program.StartTime).TotalSeconds;
            }
        }
    }
}
