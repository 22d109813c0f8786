/*
 * Holds a shared set of Font objects for the UI, all in one family chosen from the application's
 * language setting. The static constructor builds them once through UpdateFonts and rebuilds them
 * whenever AppSettings reports a change to "Language". UpdateFonts picks the family with
 * GetFontFamily and creates each font through CreateFont, which switches to the system caption
 * font's family when AppSettings.UseSystemFont is set or the named font cannot be built. Callers
 * only read the properties; only this class assigns them.
 */
using Zenvitor.ZenbeVex;
using System;
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    static class Fonts
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Fonts));

        private static string curFontFamily = "";

        /// <summary>
        /// The number in a property name is not its point size; the size actually used is set in
        /// UpdateFonts, e.g. Font12 is 9 points.
        /// </summary>
        public static Font Font11 { get; private set; }

        public static Font Font12 { get; private set; }
        public static Font Font12Bold { get; private set; }
        public static Font Font12Italic { get; private set; }
        public static Font Font12Underline { get; private set; }

        public static Font Font13 { get; private set; }
        public static Font Font13Bold { get; private set; }

        public static Font Font14 { get; private set; }
        public static Font Font14Italic { get; private set; }
        public static Font Font14Underline { get; private set; }
        public static Font Font14Bold { get; private set; }

        public static Font Font15 { get; private set; }
        public static Font Font15Bold { get; private set; }

        public static Font Font16 { get; private set; }
        public static Font Font16Bold { get; private set; }

        public static Font Font17Bold { get; private set; }

        public static Font Font18 { get; private set; }
        public static Font Font18Bold { get; private set; }

        public static Font Font20 { get; private set; }
        public static Font Font20Bold { get; private set; }


        public static Font Font22Bold { get; private set; }

        public static Font Font24 { get; private set; }
        public static Font Font24Bold { get; private set; }

        public static Font Font26Bold { get; private set; }

        public static Font Font28 { get; private set; }
        public static Font Font28Bold { get; private set; }

        public static Font Font30 { get; private set; }
        public static Font Font30Bold { get; private set; }

        public static Font Font32 { get; private set; }
        public static Font Font32Bold { get; private set; }

        public static Font Font36Bold { get; private set; }

        public static Font Font40 { get; private set; }
        public static Font Font40Bold { get; private set; }

        public static Font Font48Bold { get; private set; }

        public static Font Font56Bold { get; private set; }

        public static Font Font60Bold { get; private set; }

        public static Font Font64Bold { get; private set; }

        public static Font Font70Bold { get; private set; }

        public static Font Font72Bold { get; private set; }

        public static Font Font80Bold { get; private set; }

        public static Font Font96Bold { get; private set; }

        public static Font Font108Bold { get; private set; }

        /// <summary>
        /// The FixedFont sizes are given in pixels rather than points, so their size does not
        /// follow the display DPI.
        /// </summary>
        public static Font FixedFont11 { get; private set; }

        public static Font FixedFont12 { get; private set; }

        public static Font FixedFont13 { get; private set; }

        /// <summary>
        /// Runs once before the first use of any member, so every property is set by the time a
        /// caller reads it. The handler reacts only to the "Language" property name; other setting
        /// changes, including UseSystemFont, do not rebuild the fonts.
        /// </summary>
        static Fonts()
        {
            UpdateFonts();

            AppSettings.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "Language") UpdateFonts();
            };
        }

        /// <summary>
        /// Assigns a new Font instance to each property instead of altering the existing one, so a
        /// control that already copied a font keeps the old one until it reads the property again.
        /// </summary>
        private static void UpdateFonts()
        {
            string fontFamily = GetFontFamily();
            // Skips the rebuild only when curFontFamily is non-empty and equal to the family just
            // chosen.
            if (!string.IsNullOrEmpty(Fonts.curFontFamily) && Fonts.curFontFamily == fontFamily) return;

            // Most sizes are the number in the property name times 0.75, e.g. Font14 is 14 * 0.75
            // = 10.5 points, which at 96 DPI comes to 14 pixels; Font11, Font13 and Font22Bold use
            // 8, 10 and 16 points instead.
            Fonts.Font11 = Fonts.CreateFont(fontFamily, 8, FontStyle.Regular, GraphicsUnit.Point);

            Fonts.Font12 = Fonts.CreateFont(fontFamily, 9, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font12Bold = Fonts.CreateFont(fontFamily, 9, FontStyle.Bold, GraphicsUnit.Point);
            Fonts.Font12Italic = Fonts.CreateFont(fontFamily, 9, FontStyle.Italic, GraphicsUnit.Point);
            Fonts.Font12Underline = Fonts.CreateFont(fontFamily, 9, FontStyle.Underline, GraphicsUnit.Point);

            Fonts.Font13 = Fonts.CreateFont(fontFamily, 10, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font13Bold = Fonts.CreateFont(fontFamily, 10, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font14 = Fonts.CreateFont(fontFamily, 10.5f, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font14Italic = Fonts.CreateFont(fontFamily, 10.5f, FontStyle.Italic, GraphicsUnit.Point);
            Fonts.Font14Underline = Fonts.CreateFont(fontFamily, 10.5f, FontStyle.Underline, GraphicsUnit.Point);
            Fonts.Font14Bold = Fonts.CreateFont(fontFamily, 10.5f, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font15 = Fonts.CreateFont(fontFamily, 11.25f, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font15Bold = Fonts.CreateFont(fontFamily, 11.25f, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font16 = Fonts.CreateFont(fontFamily, 12, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font16Bold = Fonts.CreateFont(fontFamily, 12, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font17Bold = Fonts.CreateFont(fontFamily, 12.75f, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font18 = Fonts.CreateFont(fontFamily, 13.5f, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font18Bold = Fonts.CreateFont(fontFamily, 13.5f, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font20 = Fonts.CreateFont(fontFamily, 15f, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font20Bold = Fonts.CreateFont(fontFamily, 15f, FontStyle.Bold, GraphicsUnit.Point);


            Fonts.Font22Bold = Fonts.CreateFont(fontFamily, 16, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font24 = Fonts.CreateFont(fontFamily, 18, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font24Bold = Fonts.CreateFont(fontFamily, 18, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font26Bold = Fonts.CreateFont(fontFamily, 19.5f, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font28 = Fonts.CreateFont(fontFamily, 21, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font28Bold = Fonts.CreateFont(fontFamily, 21, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font30 = Fonts.CreateFont(fontFamily, 22.5f, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font30Bold = Fonts.CreateFont(fontFamily, 22.5f, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font32 = Fonts.CreateFont(fontFamily, 24, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font32Bold = Fonts.CreateFont(fontFamily, 24, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font36Bold = Fonts.CreateFont(fontFamily, 27, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font40 = Fonts.CreateFont(fontFamily, 30, FontStyle.Regular, GraphicsUnit.Point);
            Fonts.Font40Bold = Fonts.CreateFont(fontFamily, 30, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font48Bold = Fonts.CreateFont(fontFamily, 36, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font56Bold = Fonts.CreateFont(fontFamily, 42, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font60Bold = Fonts.CreateFont(fontFamily, 45, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font64Bold = Fonts.CreateFont(fontFamily, 48, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font70Bold = Fonts.CreateFont(fontFamily, 52.5f, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font72Bold = Fonts.CreateFont(fontFamily, 54, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font80Bold = Fonts.CreateFont(fontFamily, 60, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font96Bold = Fonts.CreateFont(fontFamily, 72, FontStyle.Bold, GraphicsUnit.Point);

            Fonts.Font108Bold = Fonts.CreateFont(fontFamily, 81f, FontStyle.Bold, GraphicsUnit.Point);

            // These three use GraphicsUnit.Pixel, so FixedFont12 has an em size of 12 pixels
            // whatever the scaling.
            Fonts.FixedFont11 = Fonts.CreateFont(fontFamily, 11f, FontStyle.Regular, GraphicsUnit.Pixel);

            Fonts.FixedFont12 = Fonts.CreateFont(fontFamily, 12, FontStyle.Regular, GraphicsUnit.Pixel);

            Fonts.FixedFont13 = Fonts.CreateFont(fontFamily, 13, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Both Chinese values give Microsoft Yahei and Japanese gives Meiryo; any other value,
        /// including null or an unrecognized language, reaches the default and gives Arial.
        /// </summary>
        private static string GetFontFamily()
        {
            switch (AppSettings.Language)
            {
                case "ChineseSimplified":
                case "ChineseTraditional":
                    return "Microsoft Yahei";
                case "Japanese":
                    return "Meiryo";
                default:
                    return "Arial";
            }
        }

        /// <summary>
        /// When UseSystemFont is false the named family is tried and returned; when it is true, or
        /// when reading the setting or building the font throws, the font is built from
        /// SystemFonts.CaptionFont's family with the same size, style and unit.
        /// </summary>
        private static Font CreateFont(string familyName, float size, FontStyle style, GraphicsUnit unit)
        {
            try
            {
                if (!AppSettings.UseSystemFont) return new Font(familyName, size, style, unit);
            }
            catch (Exception ex)
            {
                // The warning records every argument and the exception message, after which
                // control falls through to the fallback below.
                log.WarnFormat("Failed to create font, {0}, {1}, {2}, {3}, {4}.", familyName, size, style.ToString(), unit.ToString(), ex.Message);
            }
            // Also the path taken when UseSystemFont is true, since the early return above is then
            // skipped.
            return new Font(SystemFonts.CaptionFont.FontFamily, size, style, unit);
        }
    }
}
