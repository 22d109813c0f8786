// Stand-in for the maker's native shared layer (Zenvitor.CommUtilities.Native): it serves no account, update or feedback window, so what the program tells it goes unused.
using System;
using System.Drawing;

namespace Zenvitor.CommUtilities.Native
{
    public class CommAppInfo
    {
        public int AppID { get; set; }
        public string Name { get; set; }
        public string LocalizedName { get; set; }
        public string AppType { get; set; }
        public string AppVersion { get; set; }
        public string Language { get; set; }
        public string CommGuid { get; set; }
        public bool UseMutilLogin { get; set; }
    }

    public class CommWindowInfo
    {
        public IntPtr Handle { get; set; }
        public Icon Icon { get; set; }
        public bool Topmost { get; set; }
    }

    public class CommProductInfo
    {
        public string HomeUrl { get; set; }
        public string ProductUrl { get; set; }
        public string ForumUrl { get; set; }
        public string SupportUrl { get; set; }
        public string StoreUrl { get; set; }
    }

    public static class CommNative
    {
        public static void Init(CommAppInfo app, CommProductInfo product, CommWindowInfo window, object reserved)
        {
        }

        public static void UpdateProductInfo(CommProductInfo product, string name, string reserved)
        {
        }

        public static void UpdateLanguage(string language)
        {
        }

        public static void Dispose()
        {
        }
    }
}
