using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Images of the WPF windows by name (e.g. "arrowLeftNormal_2x"). The art files are not
    /// shipped, so every name gives a blank placeholder image.
    /// </summary>
    public static class ImageResFileHelper
    {
        private static readonly Dictionary<string, ImageSource> cache = new Dictionary<string, ImageSource>();

        /// <summary>
        /// With useCache the image is made once per name and shared afterwards.
        /// </summary>
        public static ImageSource GetPngImage(string name, bool useCache)
        {
            lock (cache)
            {
                if (useCache && cache.TryGetValue(name, out var cached))
                {
                    return cached;
                }

                var image = CreateBlankImage();
                if (useCache)
                {
                    cache[name] = image;
                }
                return image;
            }
        }

        /// <summary>
        /// A frozen 1x1 transparent bitmap, usable from any thread.
        /// </summary>
        private static ImageSource CreateBlankImage()
        {
            var bmp = BitmapSource.Create(1, 1, 96, 96, PixelFormats.Bgra32, null, new byte[4], 4);
            bmp.Freeze();
            return bmp;
        }
    }
}
