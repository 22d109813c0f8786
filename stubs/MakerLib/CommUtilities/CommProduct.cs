// Replaces the maker's Zenvitor.CommUtilities.CommProduct: product names, copyright and web addresses.
using System;
using System.Collections.Generic;

namespace Zenvitor.CommUtilities
{
    public static class CommProduct
    {
        /// <summary>
        /// The values are the maker's application ids.
        /// </summary>
        public enum enumProductID
        {
            ZenbeVex = 113,
            ZenbeVexAce = 114,
        }

        public class CommProductInfo
        {
            public string Name { get; set; }
            public string HomeUrl { get; set; }
            public string ProductUrl { get; set; }
            public string StoreUrl { get; set; }
            public string ForumUrl { get; set; }
            public string FAQUrl { get; set; }
        }

        private const string EnglishHome = "https://www.vendor.example";
        private const string ChineseHome = "https://www.vendor-cn.example";

        /// <summary>
        /// Languages that have a site of their own (App.cs's help links list them); the others get
        /// the English site.
        /// </summary>
        private static readonly Dictionary<string, string> siteCodes = new Dictionary<string, string>
        {
            { "ChineseTraditional", "tw" },
            { "French", "fr" },
            { "German", "de" },
            { "Japanese", "jp" },
            { "Spanish", "es" },
            { "Portuguese", "pt" },
            { "Italian", "it" },
            { "Dutch", "nl" },
        };

        public static bool IsAdsVersion { get; set; }

        /// <summary>
        /// The product's name as the licence and the reports know it.
        /// </summary>
        public static string GetProductIdentify(enumProductID id)
        {
            return id.ToString();
        }

        /// <summary>
        /// The product's name and pages on the site of lang. appType does not change them.
        /// </summary>
        public static CommProductInfo GetProductInfo(enumProductID id, string lang, string appType)
        {
            string home = GetHomePage(lang);
            string page = id == enumProductID.ZenbeVexAce ? "zenbevex-ace" : "zenbevex";
            return new CommProductInfo
            {
                Name = id == enumProductID.ZenbeVexAce ? "ZenbeVex Ace" : "ZenbeVex",
                HomeUrl = home,
                ProductUrl = home + "/" + page,
                StoreUrl = home + "/store/" + page,
                ForumUrl = home + "/community/",
                FAQUrl = home + "/faq/",
            };
        }

        public static string GetCopyright(string lang)
        {
            return string.Format("Copyright © {0} Zenvitor Co., Ltd. All rights reserved.", DateTime.Now.Year);
        }

        /// <summary>
        /// The maker's site for lang, without a trailing slash.
        /// </summary>
        public static string GetHomePage(string lang)
        {
            if (lang == "ChineseSimplified")
            {
                return ChineseHome;
            }
            string code;
            return lang != null && siteCodes.TryGetValue(lang, out code) ? EnglishHome + "/" + code : EnglishHome;
        }

        public static string GetSupportUrl(string lang)
        {
            return GetHomePage(lang) + "/support/";
        }
    }
}
