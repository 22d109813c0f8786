/*
 * Holds the product identity and the addresses the app opens. App turns the partner flag and
 * AppSettings values (language, AppType, region, tracking id) into product info, name, version and
 * build-type checks, and each property is recomputed on every read. Urls builds store, forum,
 * support, FAQ and help addresses from that info. Several web links get the tracking id as a
 * fragment through GetWxgaUrl. FAQ topics use a localized home page only for the languages each
 * property lists and fall back to English otherwise. Local help paths are built under the startup
 * folder with a language code.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.ZenbeVex
{
	public static class App
	{
		//此处为针对软件几个类别所做的定义和判断，开发新功能时只需要修改下面几个site即可。
        public static bool IsVelreDex = false; //标记是否为合作方提供的产品

        /// <summary>
        /// 产品信息
        /// </summary>
		public static CommProduct.CommProductInfo CommInfo => CommProduct.GetProductInfo(ProductID, AppSettings.Language, ReportType);
	    public static string Name => CommInfo.Name;
	    public static string Version => "V1.6.0.3 (Build 04/28/2021)";
        /// <summary>
        /// Numeric form of the version, sent as the v query parameter of the store link in
        /// Purchase.
        /// </summary>
        public static int ShortVersion => 160;
        public static string CopyRight => CommProduct.GetCopyright(AppSettings.Language);
		public static string ProductName => CommProduct.GetProductIdentify(ProductID); //软件/激活验证时的产品名字
		public static string LicenseVerifyName => ProductName;
		public static string ReportName => ProductName;
		public static string ReportType => AppSettings.AppType;
        public static string DataDirName => ProductName;
		/// <summary>
		/// Any positive IsCN setting counts as the China region.
		/// </summary>
		public static bool IsSaasCN => AppSettings.IsCN > 0;
		/// <summary>
		/// This is a substring match, so any AppType that contains ads-bd counts, not only an exact
		/// value.
		/// </summary>
		public static bool IsBd => AppSettings.AppType.Contains("ads-bd");
		public static bool IsChs => AppSettings.Language == "ChineseSimplified";
		/// <summary>
		/// The free VIP offer is hidden when turned off in settings and for the giveaway and
		/// telranix AppTypes.
		/// </summary>
		public static bool ShowFreeVip => !AppSettings.NoFreeVip && AppSettings.AppType != "giveaway" && AppSettings.AppType != "telranix";
        /// <summary>
        /// Either AppType selects the reseller build, whose purchase link Purchase returns before
        /// any other check.
        /// </summary>
        public static bool IsGing => AppSettings.AppType == "ging" || AppSettings.AppType == "vol-ging";
        public static bool IsTelranix => AppSettings.AppType == "telranix";

        /// <summary>
        /// Evaluated on every read, and CommInfo is looked up again on every access, so changing
        /// IsVelreDex or the language changes Name, ProductName and every URL built from them on
        /// the next read.
        /// </summary>
        public static  CommProduct.enumProductID ProductID
		{
			get
			{
				if (IsVelreDex)
					return CommProduct.enumProductID.ZenbeVexAce;

				return CommProduct.enumProductID.ZenbeVex;
			}
		}
	}

	/// <summary>
	/// Every member reads AppSettings at call time, so a link reflects the language and AppType in
	/// effect when it is read.
	/// </summary>
	public static class Urls
	{
		public static string HomePage => GetWxgaUrl(App.CommInfo.ProductUrl, AppSettings.Gaid);

	    public static string Purchase
	    {
	        get
	        {
                // Checks run in a fixed order: reseller builds first, then the telranix
                // distributor by language (any unlisted language gets the UK page), then the
                // partner build with AppType chn-alrira, and only then the product store.
                // Reordering them changes which link a build matching several checks receives.
                if (App.IsGing) //定制版本购买页面
                    return "http://reseller-jp.example/product/useful/apmirror.html";

	            if (App.IsTelranix)
	            {
	                switch (AppSettings.Language)
	                {
	                    case "German":
	                        return "http://webtools.distributor.example/redirect.cfm?eredirectId=Onlinestore/DE_PhoneMirror_BUY.htm";
                        case "Spanish":
                            return "http://webtools.distributor.example/redirect.cfm?eredirectId=Onlinestore/ES_PhoneMirror_BUY.htm";
                        case "Italian":
                            return "http://webtools.distributor.example/redirect.cfm?eredirectId=Onlinestore/IT_PhoneMirror_BUY.htm";
                        case "French":
                            return "http://webtools.distributor.example/redirect.cfm?eredirectId=Onlinestore/FR_PhoneMirror_BUY.htm";
                        default:
	                        return "http://webtools.distributor.example/redirect.cfm?eredirectId=Onlinestore/UK_PhoneMirror_BUY.htm";
                    }
                }

                if (App.IsVelreDex && AppSettings.AppType == "chn-alrira")
                    return "https://partner-store.example/mirror/purchase/";

	            string url = App.CommInfo.StoreUrl;
	            // With no AppType the link is just the store plus the version, e.g.
	            // {StoreUrl}?v=160, and gets no tracking fragment. Otherwise AppType giveaway
	            // gives {StoreUrl}?apptype=giveaway&v=160, followed by #_wxga= and the id when a
	            // tracking id is set.
	            if (String.IsNullOrEmpty(AppSettings.AppType))
	                return $"{url}?v={App.ShortVersion}";
	            return GetWxgaUrl($"{url}?apptype={AppSettings.AppType}&v={App.ShortVersion}", AppSettings.Gaid);
            }
        }
		public static string Forum
		{
			get
			{
				string url = App.CommInfo.ForumUrl;
				// When the product has no forum URL, the English ZenbeVex forum is used,
				// whatever the current product or language.
				if (string.IsNullOrEmpty(url))
					url = CommProduct.GetProductInfo(CommProduct.enumProductID.ZenbeVex, "English", "").ForumUrl;
				return GetWxgaUrl(url, AppSettings.Gaid);
			}
		}
	    public static string SmartCustomer
		{
			get
			{
                // Both Chinese languages share one chat scene, and every other language uses the
                // second.
                if(AppSettings.Language == "ChineseSimplified" || AppSettings.Language == "ChineseTraditional")
                    return "https://cschat-ccs.aliyun.com/index.htm?tntInstId=YOUR_TENANT_ID&scene=SCE00004342#/";
                else
				    return "https://cschat-ccs.aliyun.com/index.htm?tntInstId=YOUR_TENANT_ID&scene=SCE00005761#/";
			}
		}
		public static string Support => GetWxgaUrl(CommProduct.GetSupportUrl(AppSettings.Language), AppSettings.Gaid);
		public static string FAQ => GetWxgaUrl(App.CommInfo.FAQUrl, AppSettings.Gaid);
		public static string FAQUsbDebug9
		{
			get
			{
				// Built from the localized home page with no English fallback and no tracking
				// fragment. Because it already holds a '#', GetWxgaUrl would leave it unchanged
				// anyway.
				StringBuilder sb = new StringBuilder();
				sb.Append(CommProduct.GetHomePage(AppSettings.Language));
				sb.Append("/faq/usb-debugging.html");
				sb.Append("#9");

				return sb.ToString();
			}
		}
		public static string SolicitName => "https://detail.tmall.com/item.htm?spm=a230r.1.14.13.651759d2XQFbPE&id=595758557010&cm_id=140105335569ed55e27b&abbucket=3";
		public static string FAQAndroidConnectFailed
		{
			get
			{
				string home;
				// Nine languages use their own home page, and any other falls back to the English
				// one. The slash check keeps exactly one separator before the topic path, whether
				// or not the home page ends in '/'.
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
					case "ChineseTraditional":
					case "French":
					case "German":
					case "Japanese":
					case "Spanish":
					case "Portuguese":
					case "Italian":
					case "Dutch":
						home = CommProduct.GetHomePage(AppSettings.Language);
						break;

					default:
						home = CommProduct.GetHomePage("English");
						break;
				}

				if (!home.EndsWith("/"))
					home += "/";
				return home + "community/topic/solutions-to-android-cannot-connect-to-zenbevex-via-usb.html";
			}
		}
		public static string FAQDisplayQuality
		{
			get
			{
				string home;
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
					case "ChineseTraditional":
					case "French":
					case "German":
					case "Japanese":
					case "Spanish":
					case "Portuguese":
					case "Italian":
					case "Dutch":
						home = CommProduct.GetHomePage(AppSettings.Language);
						break;

					default:
						home = CommProduct.GetHomePage("English");
						break;
				}

				if (!home.EndsWith("/"))
					home += "/";
				return home + "community/topic/how-to-adjust-zenbevex-display-quality-on-android-ios.html";
			}
		}

		public static string FAQDirectMode
		{
			get
			{
				string home;
				// This list stops at Portuguese, so Italian and Dutch get the English page here,
				// unlike the two FAQ links above.
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
					case "ChineseTraditional":
					case "French":
					case "German":
					case "Japanese":
					case "Spanish":
					case "Portuguese":
						home = CommProduct.GetHomePage(AppSettings.Language);
						break;

					default:
						home = CommProduct.GetHomePage("English");
						break;
				}

				if (!home.EndsWith("/"))
					home += "/";
				return home + "zenbevex-usb-connection";
			}
		}

		public static string FAQGameKeyboard
		{
			get
			{
				string home;
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
					case "ChineseTraditional":
					case "French":
					case "German":
					case "Japanese":
					case "Spanish":
					case "Portuguese":
						home = CommProduct.GetHomePage(AppSettings.Language);
						break;

					default:
						home = CommProduct.GetHomePage("English");
						break;
				}

				if (!home.EndsWith("/"))
					home += "/";
				return home + "faq/game-keyboard-feature.html";
			}
		}

		public static string FAQUsbDriver
		{
			get
			{
				string home;
				// Only five languages are localized here; German, Portuguese, Italian and Dutch
				// fall back to English.
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
					case "ChineseTraditional":
					case "French":
					case "Japanese":
					case "Spanish":
						home = CommProduct.GetHomePage(AppSettings.Language);
						break;

					default:
						home = CommProduct.GetHomePage("English");
						break;
				}
				if (!home.EndsWith("/"))
					home += "/";
				return home + "community/topic/download-links-for-android-usb-drivers.html";
			}
		}
		public static string FixAirPlayProblems
		{
			get
			{
				string home;
				// Here the topic is appended with a leading slash and the home page's ending is
				// not checked. French has its own topic slug.
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
					case "ChineseTraditional":
					case "German":
					case "Japanese":
					case "Spanish":
					case "Portuguese":
						home = CommProduct.GetHomePage(AppSettings.Language);
						home += "/community/topic/solutions-to-iphone-cannot-connect-to-zenbevex.html";
						break;

					case "French":
						home = CommProduct.GetHomePage(AppSettings.Language);
						home += "/community/topic/solution-au-probleme-que-liphone-ne-peut-pas-se-connecter-a-zenbevex.html";
						break;
					default:
						home = CommProduct.GetHomePage("English");
						home += "/community/topic/solutions-to-iphone-cannot-connect-to-zenbevex.html";
						break;
				}

				return home;
			}
		}
		public static string FAQAdbConflict
		{
			get
			{
				string home;
				// Simplified Chinese gets a separate topic. Japanese keeps its own home page with
				// the shared topic. Traditional Chinese and all other languages use the English
				// page.
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
						home = CommProduct.GetHomePage(AppSettings.Language);
						home += "/community/topic/cannot-connect-due-to-adb-conflict-issue-win10.html";
						break;

					case "Japanese":
						home = CommProduct.GetHomePage(AppSettings.Language);
						home += "/community/topic/cannot-connect-due-to-adb-conflict-issue.html";
						break;

					default:
						home = CommProduct.GetHomePage("English");
						home += "/community/topic/cannot-connect-due-to-adb-conflict-issue.html";
						break;
				}

				return home;
			}
		}
		//创建热点或者投影到PC的相关帮助页面
		public static string ApIsolationHelp
		{
			get
			{
				string home;
				// Seven languages are localized; Italian and Dutch fall back to English.
				switch (AppSettings.Language)
				{
					case "ChineseSimplified":
					case "ChineseTraditional":
					case "German":
					case "Japanese":
					case "Spanish":
					case "Portuguese":
					case "French":
						home = CommProduct.GetHomePage(AppSettings.Language);
						break;
					default:
						home = CommProduct.GetHomePage("English");
						break;
				}

				if (!home.EndsWith("/"))
					home += "/";

				return home + "community/topic/turn-off-ap-isolation.html";
			}
		}

		public static string BonjourSetupDownload => "https://download.vendor.example/down.php?softid=bonjourservice";

		public static string VideoEditorProHome => GetWxgaUrl("https://www.vendor.example", AppSettings.Gaid);

	    public static string Ging { get; } = "http://reseller-jp.example/";
		/// <summary>
		/// 获取帮助页面文档
		/// </summary>
		/// <param name="platform">操作系统平台</param>
		/// <param name="hash">对应帮助页面hash</param>
		/// <returns></returns>
		public static string GetWebUIUrl(string platform, string hash)
        {
            if (string.IsNullOrEmpty(platform) || string.IsNullOrEmpty(hash))
            {
                return "";
            }

            // GetLocalUIUrl repeats the same checks, and its result, including an empty string, is
            // returned unchanged.
            string url = GetLocalUIUrl(platform, hash);

            return url;
        }
	    /// <summary>
	    /// 获取本地帮助文档
	    /// </summary>
	    /// <param name="platform">操作系统平台</param>
	    /// <param name="hash">对应帮助页面hash</param>
	    /// <returns></returns>
	    public static string GetLocalUIUrl(string platform, string hash)
	    {
	        if (string.IsNullOrEmpty(platform) || string.IsNullOrEmpty(hash))
	        {
	            return "";
	        }

	        // The help file is chosen by the code LanguageHelper gives for the language, with
	        // help-en.htm as fallback and an empty string when neither file exists.
	        string lang = LanguageHelper.GetLangCode(AppSettings.Language);
	        string helpPath = Path.Combine(Application.StartupPath, $@"Help\help-{lang}.htm");
	        if (!File.Exists(helpPath))
	        {
                //文件不存在，切换到使用英文帮助文档
                helpPath = Path.Combine(Application.StartupPath, $@"Help\help-en.htm");

	            if (!File.Exists(helpPath))
	            {
	                return "";
	            }
	        }

	        // The result is a local file path carrying a query and a fragment. For example,
	        // platform android and hash usb give <startup>\Help\help-en.htm?platform=android#usb
	        // when only the English file exists.
	        return $"{helpPath}?platform={platform}#{hash}";
        }

		/// <summary>
		/// 对URL增加WebGainsa的GAID
		/// </summary>
		/// <param name="url"></param>
		/// <param name="gaid"></param>
		/// <returns></returns>
		public static string GetWxgaUrl(string url, string gaid)
		{
			if(!url.Contains("#") && !string.IsNullOrEmpty(gaid))
				return $"{url}#_wxga={gaid}";
			return url;
		}

        /// <summary>
        /// 安卓手机下载地址
        /// </summary>
	    public static string GetAppDownloadAddress => "https://download.vendor.example/down.php?softid=zenbevex";

	    /// <summary>
	    /// 安卓电视下载地址
	    /// </summary>
        public static string GetTvDownLoadAddress => "http://download.cdn-vendor.example/zenbevex-tv.apk";

	    public static string GetLocalGuideUrl(string hash)
	    {
	        if (string.IsNullOrEmpty(hash))
	        {
	            return "";
	        }

	        // Unlike GetLocalUIUrl, the guide file is not checked for existence, and the language
	        // code comes from GetLanguageType. For example, hash wifi in Japanese gives
	        // <startup>\Help\GuideHelp\help-wifi.html?lang=jp.
	        string lang = GetLanguageType();
	        return Path.Combine(Application.StartupPath, $@"Help\GuideHelp\help-{hash}.html?lang={lang}");
	    }

	    public static string GetAusOccupied
	        => "https://www.vendor-cn.example/community/topic/screen-mirroring-occupied.html";

	    /// <summary>
	    /// Follows the same pattern as the guide link: the tutorial index path with lang set by
	    /// GetLanguageType and no existence check.
	    /// </summary>
	    public static string GetBleTutorialUrl()
	    {
	        string lang = GetLanguageType();
	        return Path.Combine(Application.StartupPath, $@"Help\BleTutoralHelp\index.html?lang={lang}");
	    }

	    /// <summary>
	    /// Maps seven languages to the short codes used by the guide and tutorial pages. Any other
	    /// value, null included, reaches the default branch and gives en.
	    /// </summary>
	    private static string GetLanguageType()
	    {
	        string lang = "en";
            switch (AppSettings.Language)
            {
                case "ChineseSimplified":
                    lang = "zh";
                    break;
                case "ChineseTraditional":
                    lang = "tw";
                    break;
                case "French":
                    lang = "fr";
                    break;
                case "German":
                    lang = "de";
                    break;
                case "Japanese":
                    lang = "jp";
                    break;
                case "Spanish":
                    lang = "es";
                    break;
                case "Portuguese":
                    lang = "pt";
                    break;
                default:
                    lang = "en";
                    break;
            }

            return lang;
	    }
	}
}
