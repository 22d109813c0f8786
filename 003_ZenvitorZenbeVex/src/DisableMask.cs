/*
 * Supplies two shared drawing resources for painting something in a disabled look. One is an
 * image-attribute set that keeps the colours and halves the opacity; the other is a
 * half-transparent white brush for washing out an area. Both are built once, in the static
 * constructor.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Zenvitor.ZenbeVex
{
    internal static class DisableMask
    {
        public static readonly ImageAttributes disabledImgAttr;

        public static readonly Brush disabledMaskBrush;

        static DisableMask()
        {
            disabledImgAttr = new ImageAttributes();
            // Alpha 128 of 255 lays white over about half of what lies beneath.
            disabledMaskBrush = new SolidBrush(Color.FromArgb(128, 255, 255, 255));
            // Identity colour matrix except the alpha row, which is 0.5: a pixel with alpha 255 is
            // drawn at about 127, and its RGB is left unchanged.
            float[][] array = new float[][]
            {
                    new float[] {1f, 0f, 0f, 0f, 0f},
                    new float[] {0f, 1f, 0f, 0f, 0f},
                    new float[] {0f, 0f, 1f, 0f, 0f},
                    new float[] {0f, 0f, 0f, 0.5f, 0f},
                    new float[] {0f, 0f, 0f, 0f, 1f}
            };
            DisabledImgAttr.SetColorMatrix(new ColorMatrix(array));
        }

        public static ImageAttributes DisabledImgAttr
        {
            get
            {
                return disabledImgAttr;
            }
        }

        public static Brush DisabledMaskBrush
        {
            get
            {
                return disabledMaskBrush;
            }
        }
    }
}
