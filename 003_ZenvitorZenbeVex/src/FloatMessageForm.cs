/*
 * Draws a white message window with a light header strip holding an optional logo, a title and a
 * close button, all sized and placed from DPI-scaled values computed once for the type. Setting
 * Logo, Title or the hover and press flags repaints only the rectangle that item occupies, and
 * OnPaint picks the close button image from those flags. Mouse move, down, up and leave keep the
 * flags current. A left click closes the form only if the pointer is still over the button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.BaseForms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// 展示在各个程序端流转的提示消息
    /// </summary>
    public class FloatMessageForm : NoActiveForm
    {
        /// <summary>
        /// Computed once when the type is first used and shared by every instance.
        /// </summary>
        private static readonly int headerHeight = DpiHelper.GetScaledValue(38, ScaleXY.Y);
        private static readonly Size logoSize = DpiHelper.GetScaledSize(20, 20);
        private static readonly Size buttonSize = DpiHelper.GetScaledSize(16, 16);

        private static readonly Brush headerBackBrush = new SolidBrush(Color.FromArgb(244, 251, 255));
        private static readonly Brush headerTextBrush = new SolidBrush(Color.FromArgb(47, 173, 252));

        /// <summary>
        /// NoWrap keeps long titles on one line; the static constructor adds vertical centring
        /// within the header.
        /// </summary>
        private static readonly StringFormat headerTextFormat 
            = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

        private string title = "";
        private Image logo;
        private bool mouseHoverClose;
        private bool mouseDownClose;
        private IContainer components;

        static FloatMessageForm()
        {
            headerTextFormat.LineAlignment = StringAlignment.Center;
        }

        public Image Logo
        {
            get { return this.logo; }
            protected set
            {
                if (this.logo != value)
                {
                    this.logo = value;
                    this.Invalidate(this.GetLogoRect());
                }
            }
        }

        public string Title
        {
            get { return this.title; }
            protected set
            {
                if (this.title != value)
                {
                    this.title = value;
                    this.Invalidate(this.GetTitleRect());
                }
            }
        }

        private bool MouseHoverClose
        {
            get { return this.mouseHoverClose; }
            set
            {
                if (this.mouseHoverClose != value)
                {
                    this.mouseHoverClose = value;
                    this.Invalidate(this.GetCloseButtonRect());
                }
            }
        }

        private bool MouseDownClose
        {
            get { return this.mouseDownClose; }
            set
            {
                if (this.mouseDownClose != value)
                {
                    this.mouseDownClose = value;
                    this.Invalidate(this.GetCloseButtonRect());
                }
            }
        }

        public int HeaderHeight
        {
            get { return FloatMessageForm.headerHeight; }
        }

        public FloatMessageForm()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var result = base.CreateParams;

                if (!this.DesignMode) //这玩意把IsDesignMode搞为false，导致的后果是，在设计模式，无法拖控件进去。
                {
                    result.ExStyle = result.ExStyle | 0x2000000;
                }

                return result;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Hover state follows the pointer; OnMouseClick relies on it to decide whether a click
            // hits the close button.
            this.MouseHoverClose = GetCloseButtonRect().Contains(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.MouseHoverClose = false;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // Only a left press that starts on the button shows the pressed image; the flag is
                // cleared on any button release.
                this.MouseDownClose = GetCloseButtonRect().Contains(e.Location);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            this.MouseDownClose = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Left)
            {
                // Uses the hover flag rather than the press flag, so pressing elsewhere and
                // releasing over the button still closes.
                if (this.MouseHoverClose)
                {
                    this.DoClose();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The header is filled first so the logo, title and button draw over it.
            e.Graphics.FillRectangle(headerBackBrush, 0, 0, this.Width, FloatMessageForm.headerHeight);

            if (Logo != null)
            {
                if (Logo.Width == Logo.Height)
                {
                    e.Graphics.DrawImage(Logo, GetLogoRect());
                }
                else
                {
                    // Example with a scale factor of 1: a 40x20 logo in the 20x20 slot at x 14
                    // gets width 20 * 40 / 20 = 40 and is drawn from x 14 + (20 - 40) / 2 = 4,
                    // spilling evenly past both sides; height stays the slot's 20.
                    Rectangle logoRect = this.GetLogoRect();

                    //因为GetLogoRect，以头的高度来居中，所以后面绘制也应根据所占place居中
                    //但对于长宽不相等的logo，则以头的高度为目标高度，等比缩放得到长宽。
                    SizeF logoNewSize = new SizeF(
                        ((float)logoSize.Height * Logo.Width / Logo.Height),
                        logoSize.Height);

                    e.Graphics.DrawImage(
                        Logo,
                        (logoRect.Left + (logoRect.Width - logoNewSize.Width) / 2),
                        logoRect.Top,
                        logoNewSize.Width,
                        logoRect.Height);
                }
            }

            if (!string.IsNullOrEmpty(this.Title))
            {
                e.Graphics.DrawString(this.Title, Fonts.Font12, headerTextBrush, (RectangleF)this.GetTitleRect(), headerTextFormat);
            }

            // The pressed image wins over the hover image, which wins over the normal one.
            e.Graphics.DrawImage(
                 this.MouseDownClose 
                 ? ResMgr.Table.FloatCloseBtnDown 
                 : this.MouseHoverClose 
                 ? ResMgr.Table.FloatCloseBtnHover 
                 : ResMgr.Table.FloatCloseBtnNormal,
                 this.GetCloseButtonRect());
        }

        /// <summary>
        /// Sits 14 scaled pixels from the left and is centred vertically in the header; e.g. header
        /// 38 and logo 20 give top (38 - 20) / 2 = 9.
        /// </summary>
        private Rectangle GetLogoRect()
        {
            return new Rectangle(
                DpiHelper.GetScaledValue(14, ScaleXY.X),
                ((FloatMessageForm.headerHeight - logoSize.Height) / 2),
                logoSize.Width,
                logoSize.Height);
        }

        private Rectangle GetTitleRect()
        {
            // Starts 4 scaled pixels after the logo slot, e.g. 18 + 20 = 38 with a scale factor of
            // 1, and runs to the right edge, so long titles can pass under the close button drawn
            // after them.
            int titleLf = DpiHelper.GetScaledValue(14 + 4, ScaleXY.X) + logoSize.Width;

            return new Rectangle(titleLf, 0, this.Width - titleLf, FloatMessageForm.headerHeight);
        }

        private Rectangle GetCloseButtonRect()
        {
            // Right-aligned with a 14-pixel scaled margin: on the 352-wide form with a scale
            // factor of 1, the button spans x 322 to 338, centred vertically like the logo.
            return new Rectangle(
                this.Width - DpiHelper.GetScaledValue(14, ScaleXY.X) - buttonSize.Width,
                ((FloatMessageForm.headerHeight - buttonSize.Height) / 2),
                buttonSize.Width,
                buttonSize.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FloatMessageForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(352, 136);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FloatMessageForm";
            this.Text = "FloatForm";
            this.ResumeLayout(false);
        }
    }
}
