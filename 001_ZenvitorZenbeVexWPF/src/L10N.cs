using System;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Language texts for the WPF windows. The program sets LangGetter to its own lookup and keeps
    /// Instance.Lang on the current language name; holds no WPF type.
    /// </summary>
    public class L10N
    {
        public static Func<string, string> LangGetter { get; set; }

        public static L10N Instance { get; } = new L10N();

        /// <summary>
        /// Name of the current language, e.g. "English".
        /// </summary>
        public string Lang { get; set; }

        /// <summary>
        /// Before a getter is set, a key "Save" gives "#Savekey", so missing setup shows in the UI.
        /// </summary>
        public static string Get(string key)
        {
            var getter = LangGetter;
            return getter != null ? getter(key) : "#" + key + "key";
        }
    }
}
