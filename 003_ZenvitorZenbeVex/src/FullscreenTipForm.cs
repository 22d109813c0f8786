using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// A one-line tip on a dark rounded box, such as how to leave fullscreen or simple mode. It
    /// hides after the AutoHideTipForm delay and then closes, so each tip is shown once.
    /// </summary>
    public class FullscreenTipForm : AutoHideTipForm
    {
        private static readonly Brush backBrush = new SolidBrush(Color.FromArgb(200, 30, 30, 30));

        private string tipText = "";

        public FullscreenTipForm()
            : this("ExitFullscreenTip")
        {
        }

        /// <param name="langKey">Language key of the tip text.</param>
        public FullscreenTipForm(string langKey)
        {
            TipText = LangEx.Get(langKey);
        }

        /// <summary>
        /// The form is sized to the text with a margin, so a new text resizes it.
        /// </summary>
        protected string TipText
        {
            get { return tipText; }
            set
            {
                tipText = value ?? "";
                Size = TextRenderer.MeasureText(tipText, Fonts.Font14) + DpiHelper.GetScaledSize(48, 28);
                UpdateWindowShow();
            }
        }

        /// <summary>
        /// False keeps the form after it hides, so it can be shown again.
        /// </summary>
        protected virtual bool CloseWhenHidden => true;

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Posted, so the close does not run inside the hide that raised this.
            if (!Visible && CloseWhenHidden && !IsClosed && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(Close));
            }
        }

        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            using (var graphics = Graphics.FromImage(bitmap))
            using (var path = RoundRectangle.Create(0f, 0f, bitmap.Width - 1, bitmap.Height - 1, DpiHelper.GetScaledValue(6, ScaleXY.X)))
            {
                graphics.Clear(Color.Transparent);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.FillPath(backBrush, path);
                // ClearType needs an opaque background, which a layered bitmap does not have.
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                graphics.DrawString(tipText, Fonts.Font14, Brushes.White, new RectangleF(0, 0, bitmap.Width, bitmap.Height), StrFormat.BothCentered);
            }
        }
    }
}
