/*
 * Builds the DPI-scaled spacing, header height, brushes, pens and centred string format that the
 * panel's paint code uses for the tab header. They are static, so every panel instance shares one
 * set, created once before the type is first used.
 */
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.Winform.Extends;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class ConnectControlPanel
    {
        /// <summary>
        /// Static readonly fields can only be assigned here, so any new header drawing resource has
        /// to be created in this constructor.
        /// </summary>
        static ConnectControlPanel()
        {
            //initializes control parameters
            SPACING_H = DpiHelper.GetScaledValue(6, ScaleXY.X);
            TopHeight = DpiHelper.GetScaledValue(40, ScaleXY.Y);
            HightlightBrush = new SolidBrush(Color.FromArgb(13, 131, 251));
            NormalBrush = new SolidBrush(Color.FromArgb(104, 104, 104));
            // The pen width is scaled on Y, so the underline offsets that OnPaint derives from it
            // grow with the DPI.
            HightlightPen = new Pen(Color.FromArgb(13, 131, 251), DpiHelper.GetScaledValue(2f, ScaleXY.Y));
            NormalPen = new Pen(Color.FromArgb(238, 238, 238), DpiHelper.GetScaledValue(2f, ScaleXY.Y));
            TitleStrFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
            TitleStrFormat.Alignment = StringAlignment.Center;
            TitleStrFormat.LineAlignment = StringAlignment.Center;
        }
        private static readonly int SPACING_H;
        private static readonly int TopHeight;
        private static readonly Brush HightlightBrush;
        private static readonly Brush NormalBrush;
        private static readonly Pen HightlightPen;
        private static readonly Pen NormalPen;
        private static readonly StringFormat TitleStrFormat;
    }
}
