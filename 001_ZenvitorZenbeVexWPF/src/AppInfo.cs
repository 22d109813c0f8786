/*
 * Static flags, shared process-wide and false until set, that mark the running edition.
 */
namespace Zenvitor.ZenbeVex.WPF
{
    public static class AppInfo
    {
        /// <summary>
        /// Nothing here keeps more than one flag from being true.
        /// </summary>
        public static bool IsAceThinker
        {
            get;
            set;
        }

        public static bool IsPriviVia
        {
            get;
            set;
        }

        public static bool IsSelrovan
        {
            get;
            set;
        }
    }
}
