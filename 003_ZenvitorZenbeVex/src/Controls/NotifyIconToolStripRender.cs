using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Flat look for the tray menu and the IP drop-down: white ground, thin border, each item
    /// filled with its own BackColor (ToolStripMenuItemEx switches it on hover) and the check mark
    /// image for checked items.
    /// </summary>
    class NotifyIconToolStripRender : ToolStripProfessionalRenderer
    {
        private static readonly Pen borderPen = new Pen(Color.FromArgb(221, 221, 221));
        private static readonly Pen separatorPen = new Pen(Color.FromArgb(238, 238, 238));
        private static readonly Size checkSize = DpiHelper.GetScaledSize(12, 12);

        public NotifyIconToolStripRender()
        {
            RoundedEdges = false;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            e.Graphics.Clear(Color.White);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            e.Graphics.DrawRectangle(borderPen, 0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            using (Brush brush = new SolidBrush(e.Item.BackColor))
            {
                e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, e.Item.Size));
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            int y = e.Item.Height / 2;
            e.Graphics.DrawLine(separatorPen, 0, y, e.Item.Width, y);
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            Rectangle r = e.ImageRectangle;
            e.Graphics.DrawImage(ResMgr.Table.MenuItemChecked, r.Left + (r.Width - checkSize.Width) / 2, r.Top + (r.Height - checkSize.Height) / 2, checkSize.Width, checkSize.Height);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = e.Item.ForeColor;
            base.OnRenderItemText(e);
        }
    }
}
