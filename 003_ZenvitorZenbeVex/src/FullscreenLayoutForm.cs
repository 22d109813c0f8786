/*
 * A borderless dark form that covers a screen and works out where two to four mirrored windows
 * should sit on it. GetChildrenBounds splits the form's screen-coordinate area into cells, one per
 * requested size, and fits each size inside its cell with its aspect ratio kept and the result
 * centred. Escape, the fullscreen hotkey, a double-click and the close button all call
 * MirrorFormsMgr.ExitFullscreenLayout. The close button appears only while the pointer is near the
 * top-right corner. There is a single shared instance, which is cleared on close so the next
 * access builds a new form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.BaseForms;

namespace Zenvitor.ZenbeVex
{
    public partial class FullscreenLayoutForm : BaseForm
    {
        private static FullscreenLayoutForm instance;

        public static FullscreenLayoutForm Instance
        {
            get
            {
                // Created on first access; after OnClosed sets the field to null, the next access
                // creates a fresh form.
                return instance ?? (instance = new FullscreenLayoutForm());
            }
        }

        private FullscreenLayoutForm()
        {
            this.InitializeComponent();
            this.DisableUserClose = true;
            this.btnClose.ImageSize = DpiHelper.GetScaledSize(26, 26);

            this.btnClose.SetImages(ResMgr.Table.PopWindowBtnCloseNormal, ResMgr.Table.PopWindowBtnCloseHover,
                ResMgr.Table.PopWindowBtnCloseDown);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            instance = null;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.UpdateLayout();
            this.SizeChanged += (o, args) => this.UpdateLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Each time the form is shown, its bounds are recalculated through ScreenHelper so it
            // fits a screen.
            if (this.Visible)
                this.Bounds = ScreenHelper.GetControlInsideScreenBounds(this, false);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The hot zone is a box twice the button's size at the top-right corner. For example,
            // with Width 941 and a 28-pixel button it covers X 885 to 940 and Y 0 to 55.
            this.btnClose.Visible = e.X >= this.Width - this.btnClose.Width * 2 && e.X < this.Width &&
                                    e.Y >= 0 && e.Y < this.btnClose.Height * 2;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // The fullscreen hotkey is also accepted here, so the same shortcut that enters this
            // layout leaves it.
            if (e.KeyCode == Keys.Escape ||
                HotkeyHelper.CheckKey(e).Equals(HotkeyAction.FullScreen))
            {
                MirrorFormsMgr.ExitFullscreenLayout();
            }
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            MirrorFormsMgr.ExitFullscreenLayout();
        }

        public static void ShowForm()
        {
            FullscreenLayoutForm.Instance.Show();
        }

        public static void CloseForm()
        {
            // Reads the field rather than Instance, so closing when no form exists does not create
            // one.
            if (FullscreenLayoutForm.instance != null)
            {
                FullscreenLayoutForm.instance.Close();
            }
        }

        public static Rectangle[] GetChildrenBounds(Size[] sizes)
        {
            // Any count outside 2 to 4 returns an empty array; a null array throws. Because
            // Instance is used, a call made while no form exists creates one, and its current
            // bounds are the ones that get split.
            if (sizes.Length >= 2 && sizes.Length <= 4)
                return FullscreenLayoutForm.Instance.InterGetChildrenBounds(sizes);
            else
                return new Rectangle[0];
        }
        private Rectangle[] InterGetChildrenBounds(Size[] sizes)
        {
            // Cell i is paired with sizes[i], so the caller's order decides which window gets
            // which cell.
            var cellRects = this.SeperateMe(sizes.Length);
            var childBounds = new List<Rectangle>();
            for (int i = 0; i < sizes.Length; ++i)
            {
                childBounds.Add(this.CalcSubBound(cellRects[i], sizes[i]));
            }
            return childBounds.ToArray();
        }

        /// <summary>
        /// 把窗体自身的可视区域均等分为n个矩形
        /// </summary>
        private Rectangle[] SeperateMe(int n)
        {
            // The cells use Left and Top, so they are in screen coordinates. Halving is integer
            // division: a width of 941 gives two 470-wide cells, leaving the last pixel column
            // unused.
            if (n == 2)
            {
                return new Rectangle[]
                {
                    new Rectangle(this.Left, this.Top, this.Width / 2, this.Height),
                    new Rectangle(this.Left + this.Width / 2, this.Top, this.Width / 2, this.Height),
                };
            }

            // With three windows, two cells share the top half and the third spans the full width
            // of the bottom half.
            if (n == 3)
            {
                return new Rectangle[]
                {
                    new Rectangle(this.Left, this.Top, this.Width / 2, this.Height / 2),
                    new Rectangle(this.Left + this.Width / 2, this.Top, this.Width / 2, this.Height / 2),
                    new Rectangle(this.Left, this.Top + this.Height / 2, this.Width, this.Height / 2),
                };
            }

            if (n == 4)
            {
                return new Rectangle[]
                {
                    new Rectangle(this.Left, this.Top, this.Width / 2, this.Height / 2),
                    new Rectangle(this.Left + this.Width / 2, this.Top, this.Width / 2, this.Height / 2),
                    new Rectangle(this.Left, this.Top + this.Height / 2, this.Width / 2, this.Height / 2),
                    new Rectangle(this.Left + this.Width / 2, this.Top + this.Height / 2, this.Width / 2, this.Height / 2),
                };
            }
            // Any other count returns an empty array. InterGetChildrenBounds would then index past
            // its end, which is why GetChildrenBounds allows only 2 to 4.
            return new Rectangle[0];
        }


        /// <summary>
        /// Compares aspect ratios by cross-multiplying. A relatively wider size fills the cell's
        /// width and is centred vertically; otherwise it fills the height and is centred
        /// horizontally. For example, a 960x540 cell and a 1080x1920 size give 583200 &lt; 1843200,
        /// so the width is 540*1080/1920 = 303 (truncated) and the left offset is (960-303)/2 =
        /// 328.
        /// </summary>
        private Rectangle CalcSubBound(Rectangle bounds, Size size)
        {
            int rHeight;
            if (size.Width * bounds.Height >= size.Height * bounds.Width)
            {
                rHeight = (int)(bounds.Width * ((double)size.Height / size.Width));
                return new Rectangle(bounds.Left, bounds.Top + (bounds.Height - rHeight) / 2, bounds.Width, rHeight);
            }
            else
            {
                var rWidth = (int)(bounds.Height * ((double)size.Width / size.Height));
                return new Rectangle(bounds.Left + (bounds.Width - rWidth) / 2, bounds.Top, rWidth, bounds.Height);
            }
        }

        /// <summary>
        /// Keeps the hidden close button flush with the top-right corner at every size.
        /// </summary>
        private void UpdateLayout()
        {
            btnClose.Location = new Point(this.Width - btnClose.Width, 0);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            MirrorFormsMgr.ExitFullscreenLayout();
        }
    }

}
