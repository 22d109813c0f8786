// Replaces the maker's Zenvitor.CommUtilities.Lang: the language files in the program's Lang folder.
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Zenvitor.CommUtilities
{
    /// <summary>
    /// One language file: Lang\&lt;LanguageName&gt;.ini.
    /// </summary>
    public class LangInfo
    {
        public string LanguageName { get; internal set; }

        public string DisplayName { get; internal set; }

        internal Dictionary<string, string> Strings { get; } = new Dictionary<string, string>();
    }

    /// <summary>
    /// Loads every *.ini of a folder ([Info] LanguageName, DisplayName; [Strings] key=value, where
    /// \n stands for a line break) and looks keys up in the current language.
    /// </summary>
    public static class Lang
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Lang));

        private const string DefaultLanguageName = "English";

        /// <summary>
        /// The loaded languages, ordered by file name; null before Init and when the folder has no
        /// language file.
        /// </summary>
        public static LangInfo[] LangInfos { get; private set; }

        /// <summary>
        /// Lookups read this language; an unknown name leaves only the English fallback.
        /// </summary>
        public static string CurrentLanguageName { get; set; } = DefaultLanguageName;

        public static void Init(string dir)
        {
            var infos = new List<LangInfo>();
            if (Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir, "*.ini").OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
                {
                    try
                    {
                        infos.Add(Load(file));
                    }
                    catch (Exception ex)
                    {
                        log.ErrorFormat("Failed to load language file {0}, {1}.", file, ex.Message);
                    }
                }
            }
            else
            {
                log.WarnFormat("Language folder not found, {0}.", dir);
            }
            LangInfos = infos.Count > 0 ? infos.ToArray() : null;
        }

        /// <summary>
        /// The text of key in the current language. With fallback, a key the current language
        /// lacks is taken from English, and a key no language has gives the key itself; without it
        /// only the current language is read (then the key itself). lineBreaks turns each \n of the
        /// text into a line break.
        /// </summary>
        public static string Get(string key, bool lineBreaks = true, bool fallback = true)
        {
            if (string.IsNullOrEmpty(key))
            {
                return key;
            }

            string text;
            if (!Find(CurrentLanguageName, key, out text) && !(fallback && Find(DefaultLanguageName, key, out text)))
            {
                return key;
            }
            return lineBreaks ? text.Replace("\\n", Environment.NewLine) : text;
        }

        /// <summary>
        /// The texts shared by the maker's programs live in the same files.
        /// </summary>
        public static string GetComm(string key)
        {
            return Get(key);
        }

        private static bool Find(string languageName, string key, out string text)
        {
            text = null;
            LangInfo info = LangInfos?.FirstOrDefault(li => li.LanguageName == languageName);
            return info != null && info.Strings.TryGetValue(key, out text);
        }

        private static LangInfo Load(string file)
        {
            var info = new LangInfo();
            string section = "";
            foreach (string raw in File.ReadAllLines(file, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                {
                    continue;
                }
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    section = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, eq).Trim();
                string value = line.Substring(eq + 1).Trim();
                if (section.Equals("Info", StringComparison.OrdinalIgnoreCase))
                {
                    if (key == "LanguageName")
                    {
                        info.LanguageName = value;
                    }
                    else if (key == "DisplayName")
                    {
                        info.DisplayName = value;
                    }
                }
                else if (section.Equals("Strings", StringComparison.OrdinalIgnoreCase))
                {
                    info.Strings[key] = value;
                }
            }

            // A file without [Info] is named after itself.
            if (string.IsNullOrEmpty(info.LanguageName))
            {
                info.LanguageName = Path.GetFileNameWithoutExtension(file);
            }
            if (string.IsNullOrEmpty(info.DisplayName))
            {
                info.DisplayName = info.LanguageName;
            }
            return info;
        }
    }
}
