/*
 * Formats a byte count as bytes, whole KB, or MB/GB with two truncated decimals.
 */
namespace Zenvitor.ZenbeVex
{
    public static class SizeHelper
    {
        private const long KB = 1024L;
        private const long MB = 1048576L;
        private const long GB = 1073741824L;

        /// <summary>
        /// 返回友好的文件大小字符串
        /// </summary>
        public static string SizeToFormatted(long bytes)
        {
            if (bytes < KB)
            {
                // Negative values also land here.
                return string.Format("{0}B", bytes);
            }
            else if (bytes < MB)
            {
                return string.Format("{0}KB", bytes / KB);
            }
            else if (bytes < GB)
            {
                // Integer math truncates: 1572864 bytes gives 1 and 524288*100/1048576 = 50, so
                // "1.50MB"; 1536 bytes gives "1KB".
                return string.Format("{0}.{1:d2}MB", bytes / MB, (bytes % MB * 100 / MB)); // 2 number
            }
            else
            {
                return string.Format("{0}.{1:d2}GB", bytes / GB, (bytes % GB * 100 / GB));
            }
        }
    }
}
