/*
 * Reads and writes typed values in one INI file through the Win32 GetPrivateProfileString and
 * WritePrivateProfileString calls, with IniFilePath set before use. Reads fall back to the
 * caller's default when the file is missing, the value is empty or it fails to parse. Writes store
 * every value as text: bools as "True" or "False", ints and floats by ToString, and colors as
 * their signed ARGB integer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Zenvitor.ZenbeVex
{
    class Ini
    {
        private class InnerIni
        {
            [DllImport("kernel32", CharSet = CharSet.Unicode)]
            private static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName,
                string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

            [DllImport("kernel32", CharSet = CharSet.Unicode)]
            private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

            /// <summary>
            /// 读取INI
            /// </summary>
            public static String GetINI(String Section, String Key, String Value, String FileName)
            {
                if (File.Exists(FileName))
                {
                    try
                    {
                        StringBuilder strbStringer = null;
                        int strlength = 0;
                        // The buffer starts at 2048 characters and doubles while the call fills
                        // it; a truncated read returns capacity minus one. A 3000-character value
                        // returns 2047 with 2048, so the loop retries with 4096, gets 3000 and
                        // stops.
                        int charLength = 1024;

                        do
                        {
                            charLength = charLength * 2;
                            strbStringer = new StringBuilder(charLength);
                            strlength = GetPrivateProfileString(Section, Key,
                                Value, strbStringer, strbStringer.Capacity, FileName);
                        }
                        while (strlength >= strbStringer.Capacity - 1);

                        return strbStringer.ToString();
                    }
                    catch { }
                }

    
                // Also returned when the file does not exist or the call throws, so the caller's
                // default is not passed back here.
                return String.Empty;
            }

            /// <summary>
            /// 写入INI
            /// </summary>
            public static Int64 WriteINI(String Section, String Key, String Value, String FileName)
            {
                try
                {
                    // The Win32 result, nonzero on success, becomes an Int64; -1 means an
                    // exception, and the Write methods below ignore the value.
                    return Convert.ToInt64(WritePrivateProfileString(Section, Key, Value, FileName));
                }
                catch { }
    
                return -1;
            }
        } // end of class InnerIni

        public string IniFilePath { get; set; }

        public Ini()
        {
        }

        public String Get(String section, String keyName, String defaultValue)
        {
            String val = InnerIni.GetINI(section, keyName, defaultValue, IniFilePath).Trim();
            if (!string.IsNullOrEmpty(val)) return val;
            return defaultValue;
        }

        public int Get(String section, String keyName, int defaultValue)
        {
            int val = 0;
            // When the file exists but the key is absent, Win32 returns defaultValue's text, which
            // parses back to the default.
            if (Int32.TryParse(InnerIni.GetINI(section, keyName, defaultValue.ToString(), IniFilePath), out val))
            {
                return val;
            }
            return defaultValue;
        }

        public float Get(String section, String keyName, float defaultValue)
        {
            float val = 0;
            // float.ToString and float.TryParse both use the current culture.
            if (float.TryParse(InnerIni.GetINI(section, keyName, defaultValue.ToString(), IniFilePath), out val))
            {
                return val;
            }
            return defaultValue;
        }

        public bool Get(String section, String keyName, bool defaultValue)
        {
            // Only "true" in any letter case gives true; any other non-empty text, such as "1" or
            // "yes", gives false.
            String val = InnerIni.GetINI(section, keyName, defaultValue.ToString(), IniFilePath).ToLower().Trim();
            if (!string.IsNullOrEmpty(val)) return val == "true";
            return defaultValue;
        }

        public Color Get(String section, String keyName, Color defaultValue)
        {
            // Passes an empty default so a missing key falls through to defaultValue; a stored
            // -65536 reads back as opaque red, the value Write stores for Color.Red.
            String val = InnerIni.GetINI(section, keyName, "", IniFilePath).Trim();
            if (string.IsNullOrEmpty(val)) return defaultValue;
            int v = 0;
            if (Int32.TryParse(val, out v)) return Color.FromArgb(v);
            return defaultValue;
        }

        public void Write(String section, String keyName, String strValue)
        {
            InnerIni.WriteINI(section, keyName, strValue, IniFilePath);
        }

        public void Write(String section, String keyName, bool boolValue)
        {
            InnerIni.WriteINI(section, keyName, boolValue.ToString(), IniFilePath);
        }

        public void Write(String section, String keyName, int intValue)
        {
            InnerIni.WriteINI(section, keyName, intValue.ToString(), IniFilePath);
        }

        public void Write(String section, String keyName, float floatValue)
        {
            InnerIni.WriteINI(section, keyName, floatValue.ToString(), IniFilePath);
        }

        public void Write(String section, String keyName, Color colValue)
        {
            // ToArgb packs alpha in the top byte, so opaque colors are stored as negative numbers,
            // e.g. Color.Red is 0xFFFF0000, written as -65536.
            InnerIni.WriteINI(section, keyName, colValue.ToArgb().ToString(), IniFilePath);
        }
    }
}
