/*
 * Custom ToolStrip renderer that draws a one-pixel border around the strip and gives
 * ToolStripMenuItemEx items a flat fill with a fixed-size image at a left padding. Menu-item text
 * starts at hPadding + image width + spacing, so labels line up after the image column. Any other
 * item falls back to the professional renderer's drawing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    class GuideTypeToolStripRender : ToolStripProfessionalRenderer
    {
        private Size imageSize = DpiHelper.GetScaledSize(16, 16); 
        private static readonly int hPadding = DpiHelper.GetScaledValue(20, ScaleXY.X);
        private static readonly int spacing = DpiHelper.GetScaledValue(16, ScaleXY.X);

        /// <summary>
        /// Static pen and brush are shared by every instance of this renderer.
        /// </summary>
        private static Pen borderPen = new Pen(Color.FromArgb(227, 233, 238));
        private static Brush backBrush = new SolidBrush(Color.FromArgb(243, 249, 255));
        class RenderColorTable : ProfessionalColorTable
        {
            public RenderColorTable()
            {

            }
        }

        public GuideTypeToolStripRender() : base(new RenderColorTable())
        {

        }


        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            base.OnRenderToolStripBorder(e);
            // Width and height are reduced by one because DrawRectangle with a pen covers one
            // extra pixel, so this keeps the right and bottom edges inside the bounds.
            e.Graphics.DrawRectangle(borderPen, e.AffectedBounds.X, e.AffectedBounds.Y, e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (!(e.Item is ToolStripMenuItem))
            {
                base.OnRenderItemText(e);
                return;
            }
           
            // Null or empty text draws nothing, and the base text drawing is skipped as well.
            if (!string.IsNullOrEmpty(e.Text))
            {
                // With unscaled values this is 20 + 16 + 16 = 52 pixels from the item's left edge.
                int hOffset = hPadding + imageSize.Width + spacing;
                using (Brush textBrush = new SolidBrush(e.TextColor))
                {
                    e.Graphics.DrawString(e.Text, e.TextFont, textBrush, new Rectangle(hOffset, 0, e.Item.Width, e.Item.Height), StrFormat.VCenteredHLeft);
                }

            }
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            if (!(e.Item is ToolStripMenuItemEx))
            {
                base.OnRenderItemImage(e);
                return;
            }

            // The image is stretched to imageSize and centred vertically: an item height of 24
            // with an image height of 16 gives y = 4.
            e.Graphics.DrawImage(e.Item.Image, hPadding, (e.Item.Height - imageSize.Height) / 2, imageSize.Width, imageSize.Height);
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (!(e.Item is ToolStripMenuItemEx))
            {
                base.OnRenderMenuItemBackground(e);
                return;
            }
            // The fill ignores hover and pressed state, so these items get no highlight.
            e.Graphics.FillRectangle(backBrush, e.Item.ContentRectangle);
        }


    }
}
