/*
 * Draws a horizontal value slider as a grey track, a coloured fill and a round knob, and lets the
 * user change the value by dragging the knob, clicking the track or pressing the arrow keys. The
 * Width and Height setters hold all layout: the track starts a twentieth of the width in and is
 * nine tenths wide, and the fill and knob follow from the current value; OnResize re-runs them.
 * The mouse handlers share the press flags and stored points, turn a pointer position into a
 * fraction of the track, set Value, then overwrite the fill and knob geometry. ValueChanged fires
 * on every Value assignment, AfterValueChanged only when a drag, click or key step completes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class CustomSlider : UserControl
    {
        /// <summary>
        /// Grey brush for the unfilled track; selectBrush is the fill and knob colour while input
        /// is enabled.
        /// </summary>
        private Brush nomalBrush = new SolidBrush(Color.FromArgb(0xCC, 0xCC, 0xCC));
        private Brush selectBrush = new SolidBrush(Color.FromArgb(13, 131, 251));
        private Brush disableBrush = new SolidBrush(Color.FromArgb(0x99, 0x99, 0x99));
        /// <summary>
        /// selectRect is the filled part, nomalRect the whole track and ellipseRect the knob
        /// bounds; centerPoint is where the small dot is drawn.
        /// </summary>
        Rectangle selectRect;
        Rectangle nomalRect;
        Rectangle ellipseRect;
        Point centerPoint;
        /// <summary>
        /// Pointer position and knob position captured when a drag starts; a drag measures movement
        /// from these.
        /// </summary>
        Point originPoint;
        Point originsetRectPoint;
        /// <summary>
        /// Knob position after the last click or drag, read by MouseUp to tell a release at a new
        /// spot from one at the same X.
        /// </summary>
        Point clickPoint;
        private const int ellipseBlockD = 7;
        private const int ellipsedPointD = 4;
        /// <summary>
        /// setRectDown means pressed on the knob, setRectMove means moved while so pressed, and
        /// setLineDown means pressed on the track; one press can set both kinds.
        /// </summary>
        bool setRectDown, setRectMove, setLineDown;
        int minimum = 0;
        int maximum = 100;

        /// <summary>
        /// Gates all mouse and key input and swaps the fill to grey; its setter does not repaint,
        /// so the colour change waits for the next paint.
        /// </summary>
        bool enable = true;

        double myValue = 50;

        public CustomSlider()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
     ControlStyles.AllPaintingInWmPaint |
     ControlStyles.OptimizedDoubleBuffer, true);
            MouseDown += MySlider_MouseDown;
            MouseMove += MySlider_MouseMove;
            MouseLeave += MySlider_MouseLeave;
            MouseUp += MySlider_MouseUp;
            PreviewKeyDown += MySlider_PreviewKeyDown;
        }

        public event EventHandler ValueChanged;
        public event EventHandler AfterValueChanged;

        [Category("General"), Description("Control's Maximum")]
        [Browsable(true)]
        public int Maximum
        {
            get
            {
                return maximum;
            }
            set
            {
                maximum = value;
                this.Invalidate();
            }
        }

        [Category("General"), Description("Control's Minimum")]
        [Browsable(true)]
        public int Minimum
        {
            get
            {
                return minimum;
            }
            set
            {
                minimum = value;
                this.Invalidate();
            }
        }

        [Category("General"), Description("Control's Enable")]
        [Browsable(true)]
        public bool VIPEnable
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
            }
        }

        [Category("General"), Description("Control's Width")]
        [Browsable(true)]
        public new int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
                // Hides the base Width so setting it also lays out the track. With the default
                // width 447 and value 50 of 100, the track starts at 22 and is 402 wide, the fill
                // is 201, the knob is at 204 and the dot is at 203.
                nomalRect.X = selectRect.X = base.Width / 20;
                nomalRect.Width = Width * 9 / 10;
                selectRect.Width = (int)(myValue / maximum * nomalRect.Width);
                ellipseRect.X = selectRect.Width + 3;
                centerPoint.X = selectRect.Width + 2;

                this.Invalidate();
            }

        }

        [Category("General"), Description("Control's Height")]
        [Browsable(true)]
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
                // With height 32, track and fill get height 16 and Y 16, the knob is 7 by 7 at Y
                // 13, and the dot sits at Y 14.
                selectRect.Height = nomalRect.Height = base.Height / 2;
                ellipseRect.Height = ellipseRect.Width = ellipseBlockD;
                selectRect.Y = nomalRect.Y = base.Height / 2;
                ellipseRect.Y = nomalRect.Y - ellipseRect.Height / 2;
                centerPoint.Y = ellipseRect.Y + 1;
                this.Invalidate();
            }
        }

        [Category("General"), Description("Control's Value")]
        [Browsable(true)]
        public double Value
        {
            get
            {
                return myValue;
            }
            set
            {
                if (value < Minimum)
                    throw new ArgumentException("小于最小值");
                if (value > Maximum)
                    throw new ArgumentException("超过最大值");
                myValue = value;
                // Fill width is the value's share of Maximum times the track width, so Minimum
                // plays no part; 50 of 100 on a 402 track gives 201.
                selectRect.Width = (int)(myValue / maximum * nomalRect.Width);
                ellipseRect.X = selectRect.Width + 3;
                // Above Maximum the fill is held at the full track width.
                if (myValue - maximum > 0)
                {
                    selectRect.Width = nomalRect.Width;
                    ellipseRect.X = selectRect.Width + 3;

                }
                // Raised on every assignment, including each step of a drag.
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawLine(e.Graphics);
        }

        /// <summary>
        /// Width and Height are hidden with new, so a resize through the base does not run their
        /// layout code; assigning them to themselves here re-runs it.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Width = this.Width;
            this.Height = this.Height;
            this.Invalidate();

        }

        /// <summary>
        /// Paint order is track, fill, dot, then knob, so the knob lands on top.
        /// </summary>
        private void DrawLine(Graphics e)
        {
            using (Pen trackPen = new Pen(nomalBrush, 3))
                e.DrawLine(trackPen, nomalRect.X, nomalRect.Y, nomalRect.Width, nomalRect.Height);
            Brush currentBrush = VIPEnable ? selectBrush : disableBrush;
            // A fill of 15 pixels or less is not drawn, and the knob snaps to the track start.
            if (selectRect.Width > 15)
            {
                using (Pen fillPen = new Pen(currentBrush, 3))
                    e.DrawLine(fillPen, selectRect.X, selectRect.Y, selectRect.Width, selectRect.Height);
            }
            else
            {
                ellipseRect.X = nomalRect.X;
            }
            // The dot takes the fill colour once the fill covers half the track, otherwise the
            // track colour.
            Brush tempBrush = selectRect.Width >= (nomalRect.Width / 2) ? currentBrush : nomalBrush;
            using (Pen dotPen = new Pen(tempBrush, 4))
                e.DrawEllipse(dotPen, centerPoint.X, centerPoint.Y, 4, 4);
            using (Pen knobPen = new Pen(currentBrush, 7))
                e.DrawEllipse(knobPen, ellipseRect);
        }

        private void MySlider_MouseUp(object sender, MouseEventArgs e)
        {
            if (!VIPEnable)
                return;
            // End of a drag that actually moved: clear all press flags, restore the cursor and
            // report the final value once.
            if (setRectDown && setRectMove)
            {
                setRectDown = setRectMove = setLineDown = false;
                this.Cursor = Cursors.Default;
                this.Invalidate();
                if (AfterValueChanged != null)
                    AfterValueChanged(this, EventArgs.Empty);
                return;
            }
            // A track click; it is ignored when the pointer is released at the same X as the
            // stored knob position.
            if (setLineDown)
            {
                if (e.Location.X != clickPoint.X)
                {
                    // With no stored point the release X is used as is; otherwise the pointer's
                    // offset from the stored point is added to the knob's X.
                    int x = clickPoint.X == 0 ? e.Location.X : e.Location.X - clickPoint.X + ellipseRect.X;
                    // The usable span is the track width minus the track height; below 0 clamps to
                    // Minimum at the track start, above 1 to Maximum at the track end.
                    double xPercent = (double)(x - nomalRect.X) / (nomalRect.Width - nomalRect.Height);

                    if (xPercent < 0) //直接赋值为0
                    {
                        Value = minimum;
                        selectRect.Width = 0;
                        ellipseRect.X = nomalRect.X;
                        clickPoint = new Point(ellipseRect.X, ellipseRect.Y);
                        this.Invalidate();
                    }
                    else if (xPercent > 1) //直接赋值为1， 并重置各选区
                    {
                        Value = maximum;
                        selectRect.Width = nomalRect.Width;
                        ellipseRect.X = nomalRect.Width;
                        clickPoint = new Point(ellipseRect.X, ellipseRect.Y);
                        this.Invalidate();
                    }
                    else
                    {
                        double v = Math.Round(minimum + xPercent * (maximum - minimum));
                        Value = (int)v;
                        selectRect.Width = (int)(xPercent * nomalRect.Width);
                        ellipseRect.X = selectRect.Width + 3;
                        clickPoint = new Point(ellipseRect.X, ellipseRect.Y);
                        this.Invalidate();
                    }

                    if (AfterValueChanged != null)
                        AfterValueChanged(this, EventArgs.Empty);
                }
            }
            setRectDown = setRectMove = setLineDown = false;
        }

        private void MySlider_MouseMove(object sender, MouseEventArgs e)
        {
            if (!VIPEnable)
                return;
            // Entering the knob or track shows the hand cursor and takes focus, which lets the
            // arrow keys reach PreviewKeyDown.
            if (ellipseRect.Contains(e.Location) || nomalRect.Contains(e.Location))
            {
                if (this.Cursor.Equals(Cursors.Default))
                {
                    this.Cursor = Cursors.Hand;
                    this.Focus();
                }
            }
            if (setRectDown)
            {
                setRectMove = true;
                // Movement is measured from the press point and added to the knob's starting X, so
                // the knob keeps its offset under the pointer.
                int x = e.Location.X - originPoint.X;

                // Knob at 204 dragged 40 pixels right: (204 + 40 - 22) / (402 - 16) ≈ 0.575, so
                // Value becomes 58, the fill 231 and the knob 234.
                double xPercent = (double)(originsetRectPoint.X + x - nomalRect.X) / (nomalRect.Width - nomalRect.Height);
                if (xPercent < 0) //直接赋值为0
                {
                    Value = minimum;
                    selectRect.Width = 0;
                    ellipseRect.X = nomalRect.X;
                    clickPoint = new Point(ellipseRect.X, ellipseRect.Y);
                    this.Invalidate();
                }
                else if (xPercent > 1) //直接赋值为1， 并重置各选区
                {
                    Value = maximum;
                    selectRect.Width = nomalRect.Width;
                    ellipseRect.X = nomalRect.Width;
                    clickPoint = new Point(ellipseRect.X, ellipseRect.Y);
                    this.Invalidate();
                }
                else
                {
                    // Rounded across Minimum to Maximum; the lines after this overwrite the fill and
                    // knob that the Value setter just computed.
                    double v = Math.Round(minimum + xPercent * (maximum - minimum));
                    Value = (int)v;
                    selectRect.Width = (int)(xPercent * nomalRect.Width);
                    ellipseRect.X = selectRect.Width + 3;
                    clickPoint = new Point(ellipseRect.X, ellipseRect.Y);
                    this.Invalidate();
                }

            }

        }

        private void MySlider_MouseLeave(object sender, EventArgs e)
        {
            // Only the cursor is reset; the press flags survive leaving the control.
            this.Cursor = Cursors.Default;
        }

        private void MySlider_MouseDown(object sender, MouseEventArgs e)
        {
            if (!VIPEnable)
                return;
            // A press on the knob starts a drag; the track test below runs as well, so a knob
            // press that also falls inside the track sets setLineDown.
            if (ellipseRect.Contains(e.Location))
            {
                originPoint = e.Location;
                setRectDown = true;
                originsetRectPoint = ellipseRect.Location;
            }


            if (nomalRect.Contains(e.Location))
            {
                setLineDown = true;
            }

        }

        private void MySlider_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (!VIPEnable)
                return;
            // Arrow keys step by 1, Left only while a step stays at or above Minimum and Right only
            // while it stays at or below Maximum, and each step reports AfterValueChanged.
            if (e.KeyCode.Equals(Keys.Left) && Value >= Minimum + 1)
            {
                Value -= 1;
                if (AfterValueChanged != null)
                    AfterValueChanged(this, EventArgs.Empty);
            }
            if (e.KeyCode.Equals(Keys.Right) && Value <= Maximum - 1)
            {
                Value += 1;
                if (AfterValueChanged != null)
                    AfterValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Default size 447 by 32, the size the layout examples above use.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CustomSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8.0F, 15.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CustomSlider";
            this.Size = new Size(447, 32);
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required designer variable.
        private System.ComponentModel.IContainer components = null;
    }
}
