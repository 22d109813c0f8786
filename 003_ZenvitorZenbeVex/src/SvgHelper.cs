/*
 * Loads SVG files embedded as assembly resources, renders them to images at a requested size with
 * the Svg library, and caches each result by name and size. Repeat requests return the same Image
 * object. Callers therefore share that object and must not dispose it. The cache dictionary has no
 * locking.
 */
using Svg;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Zenvitor.ZenbeVex
{
    internal static class SvgHelper
    {
        const string spaceName = @"Zenvitor.ZenbeVex.Resource.SVG.";

        static Dictionary<string, Image> svgImages = new Dictionary<string, Image>();

        public static Image GetImage(string fileName, int size)
        {
            return GetImage(fileName, new Size(size, size));
        }

        public static Image GetImage(string fileName, int width, int height)
        {
            return GetImage(fileName, new Size(width, height));
        }

        public static Image GetImage(string fileName, Size size)
        {
            // An empty name or a zero width or height returns null, and nothing is cached.
            if (string.IsNullOrEmpty(fileName) || size.Width == 0 || size.Height == 0)
            {
                return null;
            }

            // Example key: "close" at 24×24 gives "close.24.24". Each size is rendered and cached
            // separately.
            string keyStr = $"{fileName}.{size.Width}.{size.Height}";
            if (svgImages.ContainsKey(keyStr))
            {
                return svgImages[keyStr];
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver set, external references in the SVG are not fetched.
            xmlDoc.XmlResolver = null;
            using (Stream sm = Assembly.GetExecutingAssembly().GetManifestResourceStream(spaceName + fileName + ".svg"))
            {
                // A missing resource returns null and is not cached, so later calls look it up
                // again.
                if (sm == null)
                {
                    return null;
                }

                xmlDoc.Load(sm);
            }

            Image img = SvgDocument.Open(xmlDoc).Draw(size.Width, size.Height);
            if (img != null)
            {
                svgImages.Add(keyStr, img);
            }

            return img;
        }
    }
}
