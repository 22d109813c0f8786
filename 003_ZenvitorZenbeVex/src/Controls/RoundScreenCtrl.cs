/*
 * A pill-shaped search box: a borderless TextBox on the left with placeholder text, and a painted
 * button on the right showing an image. UpdateRegion rebuilds two GraphicsPath outlines on every
 * size change; OnPaint draws with them, and OnMouseMove uses them for hit testing, which sets the
 * hover flags that trigger repaints. RegionClick fires on a click inside the button outline, or on
 * Enter when AcceptReturn is set and the box has text. ButtonLoading shows or hides a spinning
 * indicator over the right end of the text area. The TextBox handlers that forward events and swap
 * the placeholder are attached in OnLoad.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Makes RegionClick the event the designer creates a handler for when the control is
    /// double-clicked.
    /// </summary>
    [DefaultEvent("RegionClick")]
    public class RoundScreenCtrl : UserControl
    {
        private bool buttonLoading;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox;
        private RotateImageCtrl loadingCtrl;

        #region property

        /// <summary>
        /// With the default transparent colors, DrawEdit paints nothing for the edit area, not even
        /// its white fill.
        /// </summary>
        private Color normalEditBorderColor = Color.Transparent;
        private Color hoverEditBorderColor = Color.Transparent;
        private Color normalButtonBackColor = Color.FromArgb(13, 131, 251);
        private Image image = ResMgr.Table.Mirror;
        private bool mouseInEdit;
        private bool mouseInButton;
        private System.Drawing.Drawing2D.GraphicsPath editOutLine;
        private System.Drawing.Drawing2D.GraphicsPath buttonOutLine;

        private bool mouseInTxtBox;
        private bool textBoxFocused;
        /// <summary>
        /// Width of the painted button area at the right end, scaled once and used by layout,
        /// outlines and image placement.
        /// </summary>
        private static readonly int buttonWidth = DpiHelper.GetScaledValue(76, ScaleXY.X);
        /// <summary>
        /// The placeholder is told apart from typed text only by string equality, so typing exactly
        /// this text behaves like an empty box on focus.
        /// </summary>
        public string waterText = LangEx.Get("InputTargetCode");
        /// <summary>
        /// Guards UpdateRegion's dispose-and-rebuild of both paths.
        /// </summary>
        private readonly object outLineMutex = new object();

        /// <summary>
        /// Only read in OnMouseMove, where it chooses the hand or the arrow cursor.
        /// </summary>
        public bool ButtonEnable { get; set; }

        /// <summary>
        /// The spinner is only started or stopped when the value actually changes, so setting the
        /// same value again has no effect.
        /// </summary>
        public bool ButtonLoading
        {
            get { return buttonLoading; }
            set
            {
                if (value != buttonLoading)
                {
                    buttonLoading = value;
                    LoadingChanged(buttonLoading);
                }
            }
        }

        /// <summary>
        /// Border color when mouse out
        /// </summary>
        public Color NormalEditBorderColor
        {
            get { return normalEditBorderColor; }
            set
            {
                normalEditBorderColor = value;
            }
        }

        /// <summary>
        /// Border color when mouse in
        /// </summary>
        public Color HoverEditBorderColor
        {
            get { return hoverEditBorderColor; }
            set
            {
                hoverEditBorderColor = value;
            }
        }

        /// <summary>
        /// Button color when mouse out
        /// </summary>
        public Color NormalButtonBackColor
        {
            get { return normalButtonBackColor; }
            set { normalButtonBackColor = value; }
        }

        /// <summary>
        /// Repaints only when the flag flips, so movement within the same area does not cause
        /// repeated repaints.
        /// </summary>
        private bool MouseInEdit
        {
            get { return mouseInEdit; }
            set
            {
                if (mouseInEdit != value)
                {
                    mouseInEdit = value;
                    Invalidate();
                }
            }
        }

        private bool MouseInButton
        {
            get { return mouseInButton; }
            set
            {
                if (mouseInButton != value)
                {
                    mouseInButton = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Button image
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                // Assigning the same image instance again skips the repaint.
                if (!ReferenceEquals(image, value))
                {
                    image = value;
                    Invalidate(); 
                }
            }
        }

        /// <summary>
        /// Text in edit
        /// </summary>
        public string SearchText
        {
            // While the placeholder is shown, this returns the placeholder text itself, not an
            // empty string.
            get { return textBox.Text; }
            set { textBox.Text = value; Invalidate(); }
        }

        /// <summary>
        /// Response when press enter
        /// </summary>
        [DefaultValue(false)]
        public bool AcceptReturn { get; set; }

        #endregion

        #region event

        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check, as
        /// OnMouseClick and textBox_KeyPress do.
        /// </summary>
        public event EventHandler RegionClick = delegate { };
        /// <summary>
        /// These hide the inherited Control events of the same names and are raised from the
        /// TextBox handlers in OnLoad; TextChanged passes the text string as sender.
        /// </summary>
        public event EventHandler TextChanged = delegate { };
        public event EventHandler KeyPress = delegate { };
        public event EventHandler KeyDown = delegate { };

        #endregion

        #region lift cycle

        public RoundScreenCtrl()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint
                     | ControlStyles.AllPaintingInWmPaint
                     | ControlStyles.OptimizedDoubleBuffer, true);
            textBox.Font = Fonts.Font12;
            textBox.ForeColor = Color.FromArgb(0x66, 0x66, 0x66);
			textBox.AutoSize = false;//后续控件增加新的字体后会导致控件自动适应高度，改为自定义方式
            // With AutoSize off, the height is fixed at 18 scaled pixels and UpdateLayout centers
            // it vertically.
            textBox.Height = DpiHelper.GetScaledValue(18, ScaleXY.Y);
            loadingCtrl.Size = DpiHelper.GetScaledSize(24, 24);
            loadingCtrl.Image = ResMgr.Table.MirrorLoading;
            loadingCtrl.Visible = false;
            // Attached here to handle Enter; OnLoad adds a second KeyPress handler that forwards
            // the event, and both run.
            textBox.KeyPress += textBox_KeyPress;
        }

        /// <summary>
        /// clear the selections of textbox
        /// </summary>
        public void ClearSelectionText()
        {
            // Moves the caret to the end, which leaves nothing selected.
            textBox.SelectionStart = textBox.Text.Length;
        }

        /// <summary>
        /// 选定当前TextBox中指定的字符
        /// </summary>
        /// <param name="start">选择开始位置</param>
        /// <param name="length">选择长度</param>
        public void SelectText(int start, int length)
        {
            textBox.Select(start, length);
        }

        /// <summary>
        /// Re-reads the placeholder in the current language and puts it in the box, replacing any
        /// typed text.
        /// </summary>
        public void InitLoadRoundCtrl()
        {
            waterText = LangEx.Get("InputTargetCode"); 
            SearchText = waterText;
        }

        //override
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SearchText = waterText;//本地化字符串要在加载时再获取，否则不会同步界面语言
            //TextBox
            textBox.MouseEnter += (a, d) => { mouseInTxtBox = true; Invalidate(); };
            textBox.MouseLeave += (a, d) => { mouseInTxtBox = false; Invalidate(); };
            // Focus clears the placeholder, and losing focus with an empty box restores it, so the
            // placeholder shows only while the box is unfocused and empty. Each swap goes through
            // SearchText and so also raises TextChanged.
            textBox.GotFocus += (a, d) => { textBoxFocused = true; if (SearchText == waterText) SearchText = ""; Invalidate(); };
            textBox.LostFocus += (a, d) => { textBoxFocused = false; if (SearchText == "") SearchText = waterText; Invalidate(); };
            textBox.TextChanged += (a, d) => { TextChanged?.Invoke(textBox.Text, EventArgs.Empty); Invalidate(); };
			textBox.KeyPress += (s, er) =>
			{
			    KeyPress?.Invoke(s, er);
			    Invalidate();
			};
			textBox.KeyDown += (s, er) =>
			{
			    KeyDown?.Invoke(s, er);
			    Invalidate();
			};

			UpdateLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The outlines are rebuilt before layout and repaint, because painting and hit testing
            // both read them.
            UpdateRegion();
            UpdateLayout();
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Uses the hit-test result from the last mouse move rather than testing the click
            // point.
            if (MouseInButton)
                RegionClick(this, EventArgs.Empty);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = ButtonEnable ? Cursors.Hand : Cursors.Arrow;
            // Hit testing uses the same outlines that are painted, so the rounded ends count as
            // part of each area. The outlines come from UpdateRegion, which OnSizeChanged runs.
            MouseInButton = buttonOutLine.IsVisible(e.Location);
            MouseInEdit = editOutLine.IsVisible(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Clears both flags so the hover border and hover state reset when the pointer leaves.
            MouseInButton = MouseInEdit = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The container restores the previous smoothing mode after drawing.
            var containerState = e.Graphics.BeginContainer();
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            DrawEdit(e.Graphics);
            DrawButton(e.Graphics);
            e.Graphics.EndContainer(containerState);
        }

        #endregion

        #region private method

        #region draw

        /// <summary>
        /// Draw edit area
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawEdit(Graphics graphics)
        {
            if (editOutLine == null)
                return;
            // The TextBox receives mouse input over its own area, so its own hover flag and its
            // focus also count as hover.
            var hover = MouseInEdit || mouseInTxtBox || textBoxFocused;
            if ((hover && HoverEditBorderColor == Color.Transparent) ||
                (!hover && NormalEditBorderColor == Color.Transparent))
                return;

            using (var region = new Region(editOutLine))
            {
                graphics.FillRegion(Brushes.White, region);
            }
            // The white outline is drawn first and the colored border on top of it.
            graphics.DrawPath(Pens.White, editOutLine);
            using (Pen p = new Pen(hover ? HoverEditBorderColor : NormalEditBorderColor) )
            {
                graphics.DrawPath(p, editOutLine);
            }
        }

        /// <summary>
        /// Draw button
        /// </summary>
        /// <param name="graphics"></param>
        private void DrawButton(Graphics graphics)
        {
            if (buttonOutLine == null)
                return;

            using (Brush brush = new SolidBrush(NormalButtonBackColor))
            {
                using (var region = new Region(buttonOutLine))
                    graphics.FillRegion(brush, region);
            }
            using (Pen p = new Pen(NormalButtonBackColor))
            {
                graphics.DrawPath(p, buttonOutLine);
            }

            if (Image != null)
            {
                Size imgSize = DpiHelper.GetScaledSize(25, 23);
                float btnCenter = Height / 2.0f;
                // Centers the image in the flat part of the button, left of the rounded end, then
                // shifts it 5 scaled pixels right. At 100% with width 243, height 46 and
                // buttonWidth 76: (76 - 23 - 25) / 2 = 14, so x = 167 + 14 + 5 = 186 and y = (46 -
                // 23) / 2 = 11.
                float x = Width - buttonWidth + (buttonWidth - btnCenter - imgSize.Width) / 2 + DpiHelper.GetScaledValue(5, ScaleXY.X);
                float y = (Height - imgSize.Height) / 2;
                graphics.DrawImage(Image, new RectangleF(x, y, imgSize.Width, imgSize.Height));
            }
        }
        #endregion

        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return produced by Enter; an empty box does not raise
            // the click.
            if (AcceptReturn && e.KeyChar == 13 && !string.IsNullOrEmpty(textBox.Text))
                RegionClick.Invoke(this, EventArgs.Empty);
        }

        private void UpdateRegion()
        {
            lock (outLineMutex)
            {
                //Edit region
                float radius = Height / 2.0f;
                if (editOutLine != null)
                    editOutLine.Dispose();
                editOutLine = new System.Drawing.Drawing2D.GraphicsPath();
                editOutLine.AddLine(radius, 0, Width - 1 - buttonWidth, 0);
                editOutLine.AddLine(Width - 1 - buttonWidth, 0, Width - 1 - buttonWidth, Height - 1);
                editOutLine.AddLine(Width - 1 - buttonWidth, Height - 1, radius, Height - 1);
                // The sweep starts at the bottom (90 degrees) and goes 180 degrees through the
                // left side to the top, joining the two horizontal lines.
                editOutLine.AddArc(0, 0, Height - 1, Height - 1, 90, 180);
                editOutLine.CloseAllFigures();

                //Button region
                if (buttonOutLine != null)
                    buttonOutLine.Dispose();
                buttonOutLine = new System.Drawing.Drawing2D.GraphicsPath();
                buttonOutLine.AddLine(Width - buttonWidth, 0, Width - 1 - radius, 0);
                // The right semicircle starts at the top (270 degrees) and sweeps 180 degrees to
                // the bottom.
                buttonOutLine.AddArc(Width - 1 - Height, 0, Height - 1, Height - 1, 270, 180);
                buttonOutLine.AddLine(Width - 1 - radius, Height - 1, Width - buttonWidth, Height - 1);
                buttonOutLine.AddLine(Width - buttonWidth, Height - 1, Width - buttonWidth, 0);
                buttonOutLine.CloseAllFigures();
            }
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            int radius = Height;
            textBox.Left = radius / 2;
            // The text starts after the left half-circle and ends before the button and the right
            // half-circle allowance. At 100%: 243 - 76 - 46 - 2 = 119.
            textBox.Width = Width - buttonWidth - radius - DpiHelper.GetScaledValue(2, ScaleXY.X);
            textBox.Top = (Height - textBox.Height) / 2 + DpiHelper.GetScaledValue(2, ScaleXY.Y);
            // The spinner overlaps the last 10 scaled pixels of the text area and sits slightly
            // above its vertical center.
            loadingCtrl.Left = textBox.Right - DpiHelper.GetScaledValue(10, ScaleXY.X);
            loadingCtrl.Top = (Height - textBox.Height)/2 - DpiHelper.GetScaledValue(2, ScaleXY.Y);
            ResumeLayout();
        }

        private void LoadingChanged(bool loading)
        {
            if (loading)
            {
                loadingCtrl.Visible = true;
                loadingCtrl.StartRotate(); 
            }
            else
            {
                loadingCtrl.Visible = false;
                loadingCtrl.StopRotate(); 
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The outline paths are not owned by the components container, so they are
                // disposed of here.
                editOutLine?.Dispose();
                buttonOutLine?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoundScreenCtrl));
            this.textBox = new System.Windows.Forms.TextBox();
            this.loadingCtrl = new Zenvitor.ZenbeVex.Controls.RotateImageCtrl();
            this.SuspendLayout();
            // 
            // textBox
            // 
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox.Location = new System.Drawing.Point(17, 5);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(100, 14);
            this.textBox.TabIndex = 0;
            // 
            // loadingCtrl
            // 
            this.loadingCtrl.Image = ((System.Drawing.Image)(resources.GetObject("loadingCtrl.Image")));
            this.loadingCtrl.ImageSize = new System.Drawing.Size(24, 24);
            this.loadingCtrl.Location = new System.Drawing.Point(124, 5);
            this.loadingCtrl.Name = "loadingCtrl";
            this.loadingCtrl.Size = new System.Drawing.Size(27, 14);
            this.loadingCtrl.TabIndex = 1;
            // 
            // RoundScreenCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.loadingCtrl);
            this.Controls.Add(this.textBox);
            this.Name = "RoundScreenCtrl";
            this.Size = new System.Drawing.Size(243, 46);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
