/*
 * Makes a borderless window that paints its own header strip, icon, title and caption buttons, and
 * tracks hover and press states for those buttons. Derived classes decide where the title and
 * buttons sit and what they look like by overriding the virtual rectangle, brush and drawing
 * members. The base rectangles are empty, so until they are overridden no title or button is hit
 * or redrawn. Mouse handlers and the hit-test handler set six state flags whose properties repaint
 * only the affected button, and OnPaint then draws header, icon, title and buttons in that order.
 * WndProc makes the title area drag the window and blocks one maximize command when MaximizeBox is
 * false.
 */
using Zenvitor.ZenbeVex.BaseForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class RectFrameForm : ShadowedForm
    {
        #region Public Properties

        /// <summary>
        /// The title is drawn only when this is true and Text is not null or empty.
        /// </summary>
        [DefaultValue(false)]
        public bool ShowTitle { get; set; }

        public enum TextAlign
        {
            Left,
            Center,
            Right
        }

        private TextAlign titleAlign;

        /// <summary>
        /// The setter maps Left to Near, Center to Center and Right to Far, and always centers
        /// vertically. It does not invalidate, so a change shows on the next repaint.
        /// </summary>
        public TextAlign TitleAlign
        {
            get { return titleAlign; }
            set
            {
                titleAlign = value;
                titleTextFormat.LineAlignment = StringAlignment.Center;
                titleTextFormat.Alignment = titleAlign == TextAlign.Center ? StringAlignment.Center : titleAlign == TextAlign.Left ? StringAlignment.Near : StringAlignment.Far;
            }
        }

        #endregion Public Properties

        #region Private Vairables

        /// <summary>
        /// NoWrap keeps the title on one line, and NoClip lets glyphs extend past the title
        /// rectangle. The object is disposed in Dispose.
        /// </summary>
        private StringFormat titleTextFormat = new StringFormat(StringFormatFlags.NoWrap |
                    StringFormatFlags.NoClip);

        private readonly int BorderMargin = DpiHelper.GetScaledValue(8, ScaleXY.X);

        #endregion Private Vairables

        #region Constructors

        public RectFrameForm()
        {
            InitializeComponent();

            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together make the form
            // paint itself entirely in WM_PAINT through a back buffer. UpdateStyles applies the
            // new bits to the existing window.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            Icon = ResMgr.Table.AppIcon;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            // Keeps a maximized borderless window inside the primary screen's working area.
            // OnMouseClick replaces this with the current monitor's working area before
            // maximizing.
            MaximumSize = Screen.PrimaryScreen.WorkingArea.Size;
            // Top padding equal to the header height keeps docked child controls below the painted
            // header.
            Padding = new System.Windows.Forms.Padding(0, HEADER_HEIGHT, 0, 0);
            Font = Fonts.Font12;
            // Assigning through the property runs its setter, which is what first configures
            // titleTextFormat.
            TitleAlign = TextAlign.Left;
        }

        #endregion Constructors

        #region Override Methods

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;

                // Adds the minimize-box style bit even though the form has no border, so Windows
                // still treats the window as minimizable.
                createParams.Style |= WS_MINIMIZEBOX;

                // Composited painting is applied only at run time and is left off in the designer.
                if (!DesignMode)
                {
                    createParams.ExStyle |= WS_EX_COMPOSITED;
                }

                return createParams;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Overwrites any Padding assigned after construction, so the content area always
            // starts below the header.
            Padding = new Padding(0, HEADER_HEIGHT, 0, 0);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Only the title area is repainted. With the base GetTitleRect returning
            // Rectangle.Empty, nothing is invalidated here.
            this.Invalidate(GetTitleRect());
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Only the edge strips covered by padding are repainted, each one pixel wider toward
            // the interior. For example, with Padding.Top of 42, the rectangle is (0, 0, Width,
            // 43).
            if (Padding.Top > 0)
            {
                this.Invalidate(new Rectangle(0, 0, this.Width, Padding.Top + 1));
            }
            if (Padding.Left > 0)
            {
                this.Invalidate(new Rectangle(0, 0, Padding.Left + 1, this.Height));
            }
            if (Padding.Bottom > 0)
            {
                this.Invalidate(new Rectangle(0, this.Height - 1 - Padding.Bottom, this.Width, Padding.Bottom));
            }
            if (Padding.Right > 0)
            {
                this.Invalidate(new Rectangle(this.Width - 1 - Padding.Right, 0, Padding.Right, this.Height));
            }
        }

        #endregion Override Methods

        #region Virtual Methods

        /// <summary>
        /// Returning null, as the base does, skips icon drawing in OnPaint.
        /// </summary>
        protected virtual Image IconImage
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Both default brushes are white, so the title is drawn white on a white header unless one
        /// of them is overridden.
        /// </summary>
        protected virtual Brush WinHeaderBrush
        {
            get
            {
                return Brushes.White;
            }
        }

        protected virtual Brush WinTitleBrush
        {
            get
            {
                return Brushes.White;
            }
        }

        /// <summary>
        /// Called from OnMouseClick when the click lands in the close button rectangle.
        /// </summary>
        protected virtual void OnCloseButtonClicked()
        {
            DoClose();
        }

        #endregion Virtual Methods

        #region Protected Members

        /// <summary>
        /// Each flag property compares the new value before assigning it, so repeated mouse events
        /// with no state change cause no repaint. A change invalidates only that button's
        /// rectangle.
        /// </summary>
        protected bool MouseDownBtnClose
        {
            get
            {
                return mouseDownBtnClose;
            }
            set
            {
                if (mouseDownBtnClose != value)
                {
                    mouseDownBtnClose = value;
                    this.Invalidate(GetCloseButtonRect());
                }
            }
        }

        protected bool MouseDownBtnMax
        {
            get
            {
                return mouseDownBtnMax;
            }
            set
            {
                if (mouseDownBtnMax != value)
                {
                    mouseDownBtnMax = value;
                    this.Invalidate(GetMaxButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnMax
        {
            get
            {
                return mouseHoverBtnMax;
            }
            set
            {
                if (mouseHoverBtnMax != value)
                {
                    mouseHoverBtnMax = value;
                    this.Invalidate(GetMaxButtonRect());
                }
            }
        }

        protected bool MouseDownBtnMin
        {
            get
            {
                return mouseDownBtnMin;
            }
            set
            {
                if (mouseDownBtnMin != value)
                {
                    mouseDownBtnMin = value;
                    this.Invalidate(GetMinButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnClose
        {
            get
            {
                return this.mouseHoverBtnClose;
            }

            set
            {
                if (mouseHoverBtnClose != value)
                {
                    mouseHoverBtnClose = value;
                    this.Invalidate(GetCloseButtonRect());
                }
            }
        }

        protected bool MouseHoverBtnMin
        {
            get
            {
                return mouseHoverBtnMin;
            }
            set
            {
                if (mouseHoverBtnMin != value)
                {
                    mouseHoverBtnMin = value;
                    this.Invalidate(GetMinButtonRect());
                }
            }
        }

        #endregion Protected Members

        #region Private Member Variables

        private bool mouseDownBtnClose = false;

        private bool mouseDownBtnMax = false;

        private bool mouseHoverBtnMax = false;

        private bool mouseDownBtnMin = false;

        private bool mouseHoverBtnClose = false;

        private bool mouseHoverBtnMin = false;

        #endregion Private Member Variables

        #region Protected Methods

        /// <summary>
        /// Called last in OnPaint, so derived drawing lands on top of the header, icon and title.
        /// Derived code can read the six state flags here.
        /// </summary>
        protected virtual void DrawButtons(Graphics graphics)
        {
        }

        /// <summary>
        /// 获取关闭按钮区域
        /// </summary>
        /// <returns></returns>
        protected virtual Rectangle GetCloseButtonRect()
        {
            return Rectangle.Empty;
        }

        /// <summary>
        /// 获取最大化按钮区域
        /// </summary>
        /// <returns></returns>
        protected virtual Rectangle GetMaxButtonRect()
        {
            return Rectangle.Empty;
        }

        /// <summary>
        /// 获取最小化按钮区域
        /// </summary>
        /// <returns></returns>
        protected virtual Rectangle GetMinButtonRect()
        {
            return Rectangle.Empty;
        }

        /// <summary>
        /// 获取标题区域
        /// </summary>
        /// <returns></returns>
        protected virtual Rectangle GetTitleRect()
        {
            return Rectangle.Empty;
        }

        /// <summary>
        /// 获取图标区域
        /// </summary>
        /// <returns></returns>
        protected virtual Rectangle GetIconRect()
        {
            // The icon is 24 by 24 scaled units at a scaled x of 10, vertically centered in the
            // header and moved down one pixel. If the helpers return values unchanged, y = (42 -
            // 24) / 2 + 1 = 10.
            int x = DpiHelper.GetScaledValue(10, ScaleXY.X);
            Size iconSize = DpiHelper.GetScaledSize(24, 24);
            return new Rectangle(x, (HEADER_HEIGHT - iconSize.Height) / 2 + 1, iconSize.Width, iconSize.Height);
        }

        /// <summary>
        /// 处理鼠标事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Close takes priority over maximize, and maximize over minimize. At most one hover
            // flag is true even if the rectangles overlap.
            MouseHoverBtnClose = GetCloseButtonRect().Contains(e.Location);
            MouseHoverBtnMax = !MouseHoverBtnClose && GetMaxButtonRect().Contains(e.Location);
            MouseHoverBtnMin = !MouseHoverBtnClose && !MouseHoverBtnMax && GetMinButtonRect().Contains(e.Location);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Uses the same priority order as hover, so at most one button shows as pressed.
            MouseDownBtnClose = GetCloseButtonRect().Contains(e.Location);
            MouseDownBtnMax = !MouseDownBtnClose && GetMaxButtonRect().Contains(e.Location);
            MouseDownBtnMin = !MouseDownBtnClose && !MouseDownBtnMax && GetMinButtonRect().Contains(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears every hover highlight once the cursor leaves the client area.
            MouseHoverBtnClose = false;
            MouseHoverBtnMax = false;
            MouseHoverBtnMin = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Pressed flags are cleared wherever the button is released. The button action itself
            // runs in OnMouseClick.
            MouseDownBtnClose = false;
            MouseDownBtnMax = false;
            MouseDownBtnMin = false;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Hover is recomputed from the current cursor position in client coordinates rather
            // than from the event location.
            Point point = PointToClient(MousePosition);
            MouseHoverBtnClose = GetCloseButtonRect().Contains(point);
            MouseHoverBtnMax = !MouseHoverBtnClose && GetMaxButtonRect().Contains(point);
            MouseHoverBtnMin = !MouseHoverBtnClose && !MouseHoverBtnMax && GetMinButtonRect().Contains(point);
            // The action is chosen from the click location, checking close first. Maximize and
            // minimize act only when MaximizeBox or MinimizeBox is enabled.
            if (GetCloseButtonRect().Contains(e.Location))
            {
                OnCloseButtonClicked();
            }
            else if (MaximizeBox && GetMaxButtonRect().Contains(e.Location))
            {
                bool isMaximized = WindowState == FormWindowState.Maximized;
                if (!isMaximized)
                {
                    // Before maximizing, the size limit is reset to the working area of the
                    // monitor that holds the window, not the primary screen recorded in the
                    // constructor.
                    MaximumSize = Screen.FromHandle(this.Handle).WorkingArea.Size;
                }
                // Toggles between maximized and normal. Clicking again while maximized restores
                // the window.
                WindowState = isMaximized ? FormWindowState.Normal : FormWindowState.Maximized;
            }
            else if (MinimizeBox && GetMinButtonRect().Contains(e.Location))
            {
                WindowState = FormWindowState.Minimized;
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Activation and deactivation both repaint the whole form, so derived brushes or
            // button drawing can reflect focus.
            Invalidate();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            // A message marked handled never reaches base.WndProc.
            bool handled = false;

            switch (m.Msg)
            {
                case WIN32_WM_NCHITTEST:
                    {
                        // 准备处理 WM_NCHITTEST 消息
                        // 这行代码会让 Windows 以为标题栏被点击了
                        handled = WmNcHitTest(ref m);
                        break;
                    }
                case WIN32_WM_SYSCOMMAND:
                    {
                        // When the command's wParam equals WIN32_SC_MAXIMIZE2 and MaximizeBox is
                        // false, wParam is zeroed and the message is swallowed, so the window
                        // stays unmaximized.
                        if (m.WParam == (IntPtr)WIN32_SC_MAXIMIZE2 && !MaximizeBox)
                        {
                            m.WParam = IntPtr.Zero;
                            handled = true;
                        }

                        break;
                    }
            }

            if (!handled)
            {
                base.WndProc(ref m);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The client area is cleared first, then the header band is filled across the full
            // width at HEADER_HEIGHT. Each later draw overlays the earlier ones.
            e.Graphics.Clear(this.BackColor);

            e.Graphics.FillRectangle(WinHeaderBrush, 0, 0, Width, HEADER_HEIGHT);

            if (IconImage != null)
            {
                e.Graphics.DrawImage(IconImage, GetIconRect());
            }

            if (ShowTitle && !string.IsNullOrEmpty(Text))
            {
                e.Graphics.DrawString(Text, Font, WinTitleBrush, GetTitleRect(), titleTextFormat);
            }

            DrawButtons(e.Graphics);
        }

        #endregion Protected Methods

        #region Private Method

        /// <summary>
        /// 处理 WM_NCHITTEST 消息，让窗体可以拖动
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        private bool WmNcHitTest(ref Message m)
        {
            // LParam carries screen coordinates, with x in the low 16 bits and y in the high 16
            // bits. The value is truncated to int so it also works in a 64-bit process. For
            // example, 0x00C80064 gives X = 100 and Y = 200.
            int screenOffset = unchecked((int)m.LParam.ToInt64());

            Point point = new Point
            {
                X = LOWORD(screenOffset),
                Y = HIWORD(screenOffset)
            };

            point = PointToClient(point);

            Rectangle position = GetTitleRect();

            // The && binds before the ||, so the icon area counts as caption only when ShowIcon is
            // false. Returning HTCAPTION makes Windows treat the point as title bar, which lets
            // the user drag the window by it.
            if (position.Contains(point) || !ShowIcon && GetIconRect().Contains(point))
            {
                m.Result = new IntPtr(WIN32_HTCAPTION);

                // Points reported as caption do not raise client mouse events, so hover is updated
                // here instead of in OnMouseMove. Unlike OnMouseMove, these flags are not mutually
                // exclusive and respect MaximizeBox and MinimizeBox.
                MouseHoverBtnClose = GetCloseButtonRect().Contains(point);
                MouseHoverBtnMax = MaximizeBox && GetMaxButtonRect().Contains(point);
                MouseHoverBtnMin = MinimizeBox && GetMinButtonRect().Contains(point);

                return true;
            }

            // Returning false lets base.WndProc compute the default hit-test result.
            return false;
        }

        /// <summary>
        /// 返回低 16 位（X 坐标）
        /// </summary>
        /// <param name="value">IntPtr32</param>
        /// <returns>X</returns>
        private static int LOWORD(int value)
        {
            // Casting to short sign-extends, so coordinates left of the primary monitor stay
            // negative. For example, 0xFFF6 gives -10.
            return unchecked((short)(value & 0xFFFF));
        }

        /// <summary>
        /// 返回高 16 位（Y 坐标）
        /// </summary>
        /// <param name="value">IntPtr32</param>
        /// <returns>Y</returns>
        private static int HIWORD(int value)
        {
            // The arithmetic shift and short cast likewise keep y negative above the primary
            // monitor.
            return unchecked((short)(value >> 16));
        }

        #endregion Private Method

        #region Native Methods

        #region Win32 Constants

        private const int WS_SYSMENU = 0x80000;

        private const int WS_MINIMIZEBOX = 0x20000;

        private const int WS_EX_COMPOSITED = 0x02000000;

        private const int WIN32_WM_NCHITTEST = 0x84;

        private const int WIN32_WM_SYSCOMMAND = 0x0112;

        private const int WIN32_HTCAPTION = 2;

        private const int WIN32_HTBOTTOMRIGHT = 17;

        private const int WIN32_SC_MAXIMIZE2 = 0xF032;

        #endregion Win32 Constants

        #endregion Native Methods

        #region Designer stuff

        /// <summary>
        /// Computed once when the type initializes, scaled vertically from 42. It is shared by the
        /// top padding, the header fill and icon centering.
        /// </summary>
        protected static readonly int HEADER_HEIGHT = DpiHelper.GetScaledValue(42, ScaleXY.Y);

        private IContainer components;

        /// <summary>
        /// The StringFormat is released only on explicit disposal, after any designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                titleTextFormat.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Scales the form by DPI relative to a 96 DPI design baseline.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "RectFrameForm";
            this.Text = "RectFrameForm";
            this.ResumeLayout(false);
        }

        #endregion Designer stuff
    }
}
