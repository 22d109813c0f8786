// Replaces the maker's Zenvitor.CommUtilities.CommInfo and its info classes: what the program tells the shared library about itself.
using System;
using System.Drawing;

namespace Zenvitor.CommUtilities
{
    public enum enumLicenseLocation
    {
        Common,
    }

    public enum enumAppActivateType
    {
        Vip,
        Common,
    }

    public class CommAppInfo
    {
        public CommProduct.enumProductID AppID { get; set; }
        public string Version { get; set; }
        public string Language { get; set; }
        public enumLicenseLocation LicenseSaveLocation { get; set; }
        public enumAppActivateType ActivateType { get; set; }

        /// <summary>
        /// This installation's id: a GUID made from the machine's fingerprint, so it stays the same
        /// across starts.
        /// </summary>
        public string GUID
        {
            get
            {
                string hex = HardwareInfo.FingerPrint().Replace("-", "");
                return new Guid(hex).ToString();
            }
        }

        /// <summary>
        /// AppTypes starting with "ads" (e.g. "ads-bd") are the ad-supported editions.
        /// </summary>
        public static bool IsAdsType(string appType)
        {
            return !string.IsNullOrEmpty(appType) && appType.StartsWith("ads", StringComparison.OrdinalIgnoreCase);
        }
    }

    public class CommWindowInfo
    {
        public IntPtr Handle { get; set; }
        public Icon Icon { get; set; }
    }

    public class CommUrlInfo
    {
        public string Home { get; set; }
        public string Order { get; set; }
        public string Renew { get; set; }
        public string Forum { get; set; }
        public string Support { get; set; }
    }

    public static class CommInfo
    {
        public static CommAppInfo AppInfo { get; set; }
        public static CommUrlInfo UrlInfo { get; set; }

        /// <summary>
        /// The window info serves the maker's own windows, which are not here.
        /// </summary>
        public static void Init(CommWindowInfo window, CommAppInfo appInfo, CommUrlInfo urlInfo)
        {
            AppInfo = appInfo;
            UrlInfo = urlInfo;
        }

        public static void Dispose()
        {
        }
    }
}
