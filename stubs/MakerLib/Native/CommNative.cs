// Stand-in for the maker's native shared layer (Zenvitor.CommUtilities.Native): it keeps what the program tells it and serves no account, update or feedback window.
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
        private static CommAppInfo appInfo;
        private static CommProductInfo productInfo;
        private static CommWindowInfo windowInfo;

        public static void Init(CommAppInfo app, CommProductInfo product, CommWindowInfo window, object reserved)
        {
            appInfo = app;
            productInfo = product;
            windowInfo = window;
        }

        public static void UpdateProductInfo(CommProductInfo product, string name, string reserved)
        {
            productInfo = product;
            if (appInfo != null)
            {
                appInfo.LocalizedName = name;
            }
        }

        public static void UpdateLanguage(string language)
        {
            if (appInfo != null)
            {
                appInfo.Language = language;
            }
        }

        public static void Dispose()
        {
            appInfo = null;
            productInfo = null;
            windowInfo = null;
        }
    }
}
