/*
 * Loads the translation sets from the Lang folder under the application's startup directory, picks
 * the active one, and keeps the localization back ends in step with it. Initilize must run first:
 * it fills the language/code tables, initializes Lang, marks LangEx as ready, resolves the saved
 * setting into CurLangInfo and points L10N at LangEx for WPF lookups. ChangeLanguage then pushes a
 * new choice to Lang, L10N and AppSettings before raising LanguageChanged. GetLangCode and
 * LangCodeToName translate between language names and short codes using two static tables, and
 * LangEx returns marker strings until Lang has been initialized.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Zenvitor.CommUtilities;
using Zenvitor.ZenbeVex.WPF;
using Application = System.Windows.Forms.Application;

namespace Zenvitor.ZenbeVex
{
    public static class LanguageHelper
    {
        /// <summary>
        /// Starts with an empty handler so ChangeLanguage can raise the event without a null check
        /// when nobody has subscribed.
        /// </summary>
        public static event Action LanguageChanged = () => { };

        public static LangInfo CurLangInfo { get; private set; }

        /// <summary>
        /// Internal language names, in the same order as Lang.LangInfos, so index i here matches
        /// index i of LanguageNames; null while no languages are loaded.
        /// </summary>
        public static string[] Languages
        {
            get
            {
                return Lang.LangInfos?.Select(li => li.LanguageName)?.ToArray();
            }
        }

        public static string[] LanguageNames
        {
            get
            {
                return Lang.LangInfos?.Select(li => li.DisplayName)?.ToArray();
            }
        }

        public static void Initilize()
        {
            InitLangCodes();

            try
            {
                Lang.Init(Path.Combine(Application.StartupPath, @"Lang"));
                // Set as soon as Lang.Init returns, even if it loaded nothing, so LangEx.Get
                // switches from marker strings to Lang.Get lookups.
                LangEx.LangInitialized = true;

                if (Lang.LangInfos == null || Lang.LangInfos.Length == 0)
                {
                    log.Warn("No lang info loaded.");
                    // Leaves CurLangInfo null and does not install the WPF getter.
                    return;
                }

                CurLangInfo = CheckCurrentLanguage();

                if (CurLangInfo != null)
                    Lang.CurrentLanguageName = CurLangInfo.LanguageName;
                else
                    log.ErrorFormat("Failed to get lang info, setting is {0}.", AppSettings.Language);

                L10N.LangGetter = WPFLangGetter;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in initialize language, {0}.", ex.Message);
            }
        }

        public static void ChangeLanguage(LangInfo info)
        {
            // Ignores null and a re-selection of the current language, so LanguageChanged only
            // fires on a real change.
            if (info == null || (CurLangInfo != null && CurLangInfo.LanguageName == info.LanguageName))
                return;

            try
            {
                // Steps that ran before an exception stay applied; the event is raised only when
                // all updates succeed.
                Lang.CurrentLanguageName = info.LanguageName;
                CurLangInfo = info;

                L10N.Instance.Lang = info.LanguageName;

                AppSettings.Language = info.LanguageName;

                LanguageChanged();
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in changing language, {0}, {1}.", info.LanguageName, ex.Message);
            }
        }

        /// <summary>
        /// Looks up the first entry whose LanguageName matches exactly; an unknown name leaves the
        /// language unchanged.
        /// </summary>
        public static void ChangeLanguage(string langName)
        {
            if (string.IsNullOrEmpty(langName) || Lang.LangInfos == null || Lang.LangInfos.Length == 0)
                return;

            foreach (LangInfo li in Lang.LangInfos)
            {
                if (li.LanguageName == langName)
                {
                    ChangeLanguage(li);
                    return;
                }
            }
        }

        public static string GetLangCode(string langName)
        {
            // Falls back to "en" for empty or unmapped names, including "English", which has no
            // entry in langToCode; the table is empty until Initilize runs.
            if (string.IsNullOrEmpty(langName) || !langToCode.ContainsKey(langName))
                return "en";

            return langToCode[langName];
        }

        /// <summary>
        /// Several codes map to one name, e.g. "jp" and "ja" both give "Japanese", and unknown
        /// codes give an empty string; "PortugueseBrazil" yields "pt" from GetLangCode, and "pt"
        /// maps back to "Portuguese".
        /// </summary>
        public static string LangCodeToName(string code)
        {
            if (string.IsNullOrEmpty(code) || !codeToLang.ContainsKey(code))
                return "";

            return codeToLang[code];
        }

        /// <summary>
        /// Exact, case-sensitive comparison against three internal language names.
        /// </summary>
        public static bool IsEastern(string langName)
        {
            return langName == "ChineseSimplified" ||
                langName == "ChineseTraditional" ||
                langName == "Japanese";
        }

        /// <summary>
        /// Returns the first entry matching AppSettings.Language; otherwise falls back to the
        /// English entry (the last one seen if several), or else to the first entry, and writes the
        /// fallback's name back to AppSettings.Language so the setting names a loaded language.
        /// </summary>
        private static LangInfo CheckCurrentLanguage()
        {
            if (Lang.LangInfos == null || Lang.LangInfos.Length == 0)
                return null;

            bool setLangEmpty = string.IsNullOrEmpty(AppSettings.Language);
            LangInfo default_li = null;

            foreach (LangInfo li in Lang.LangInfos)
            {
                if (li == null)
                    continue;

                if (!setLangEmpty && li.LanguageName == AppSettings.Language)
                    return li;

                if (li.LanguageName == "English")
                    default_li = li;
            }

            if (default_li != null)
            {
                AppSettings.Language = default_li.LanguageName;
                return default_li;
            }
            else
            {
                AppSettings.Language = Lang.LangInfos[0].LanguageName;
                return Lang.LangInfos[0];
            }
        }

        private static string WPFLangGetter(string str)
        {
            return LangEx.Get(str);
        }

        /// <summary>
        /// The Count checks keep repeated calls from throwing on duplicate Dictionary.Add keys.
        /// </summary>
        private static void InitLangCodes()
        {
            // 语言转国旗代码
            if (langToCode.Count == 0)
            {
                langToCode.Add("ChineseSimplified", "hk");
                langToCode.Add("ChineseTraditional", "tw");
                langToCode.Add("Czech", "cz");
                langToCode.Add("Danish", "dk");
                langToCode.Add("Dutch", "nl");
                langToCode.Add("Finnish", "fi");
                langToCode.Add("French", "fr");
                langToCode.Add("German", "de");
                langToCode.Add("Greek", "gr");
                langToCode.Add("Hungarian", "hu");
                langToCode.Add("Italian", "it");
                langToCode.Add("Japanese", "jp");
                langToCode.Add("Norwegian", "no");
                langToCode.Add("Polish", "pl");
                langToCode.Add("Portuguese", "pt");
                langToCode.Add("PortugueseBrazil", "pt");
                langToCode.Add("Spanish", "es");
                langToCode.Add("Swedish", "se");
                langToCode.Add("Turkish", "tr");
            }

            if (codeToLang.Count == 0)
            {
                codeToLang.Add("fr", "French");
                codeToLang.Add("de", "German");
                codeToLang.Add("it", "Italian");
                codeToLang.Add("es", "Spanish");
                codeToLang.Add("pt", "Portuguese");
                codeToLang.Add("br", "PortugueseBrazil");
                codeToLang.Add("nl", "Dutch");
                codeToLang.Add("jp", "Japanese");
                codeToLang.Add("ja", "Japanese");
                codeToLang.Add("hk", "ChineseSimplified");
                codeToLang.Add("zh", "ChineseSimplified");
                codeToLang.Add("cn", "ChineseSimplified");
                codeToLang.Add("tw", "ChineseTraditional");
                codeToLang.Add("fi", "Finnish");
                codeToLang.Add("no", "Norwegian");
                codeToLang.Add("se", "Swedish");
                codeToLang.Add("sv", "Swedish");
                codeToLang.Add("tr", "Turkish");
                codeToLang.Add("pl", "Polish");
                codeToLang.Add("dk", "Danish");
                codeToLang.Add("da", "Danish");
                codeToLang.Add("hu", "Hungarian");
                codeToLang.Add("cz", "Czech");
                codeToLang.Add("cs", "Czech");
                codeToLang.Add("gr", "Greek");
                codeToLang.Add("el", "Greek");
                codeToLang.Add("en", "English");
                codeToLang.Add("sl", "Slovenian");
            }
        }

        private static ILog log = LogManager.GetLogger(typeof(LanguageHelper));
        private static Dictionary<string, string> langToCode = new Dictionary<string, string>();
        private static Dictionary<string, string> codeToLang = new Dictionary<string, string>();
    }

    internal static class LangEx
    {
        public static bool LangInitialized { get; set; }

        /// <summary>
        /// Returns "##" for an empty key and, before initialization, the key wrapped as a marker,
        /// e.g. "Save" becomes "#Savekey".
        /// </summary>
        public static string Get(string key)
        {
            if (string.IsNullOrEmpty(key))
                return "##";

            if (!LangInitialized)
                return "#" + key + "key";

            return Lang.Get(key);
        }
    }
}
