using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Images of the WPF windows by name (e.g. "arrowLeftNormal_2x"). The art files are not
    /// shipped, so every name gives the same blank placeholder image.
    /// </summary>
    public static class ImageResFileHelper
    {
        /// <summary>
        /// A frozen 1x1 transparent bitmap, usable from any thread.
        /// </summary>
        private static readonly ImageSource blank = CreateBlankImage();

        /// <summary>
        /// The one blank image is shared, cached or not.
        /// </summary>
        public static ImageSource GetPngImage(string name, bool useCache)
        {
            return blank;
        }

        private static ImageSource CreateBlankImage()
        {
            var bmp = BitmapSource.Create(1, 1, 96, 96, PixelFormats.Bgra32, null, new byte[4], 4);
            bmp.Freeze();
            return bmp;
        }
    }
}
