/*
 * An owner-drawn panel with three buttons that it paints into a bitmap buffer and hit-tests by
 * rectangle, with no child controls. Assigning WhiteBoard subscribes to the board's element and
 * config changes so the panel can repaint, and hands the board CollectData for its click counts.
 * IsLandscape and Fullscreened choose the layout and are passed on to the palette. A press records
 * the button under the mouse, and the release turns it into a click only over the same enabled
 * button. The hover and press states choose each button's image. The palette is created when first
 * opened, forgets itself when it closes, and is hidden whenever the panel hides or moves.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.DrawingEdit;

namespace Zenvitor.ZenbeVex.Operation
{
    /// <summary>
    /// The whiteboard's tool panel beside the toolbar: pen colour (opens WhiteBoardColorForm),
    /// undo and clear. Undo and clear are greyed while there is nothing to undo or clear. The
    /// clicks are counted and sent with the whiteboard's "click_toolBar_whiteBoard" event.
    /// </summary>
    public class WhiteBoardOperForm : DirectDrawForm
    {
        /// <summary>
        /// These indices address buttonRects and set the order of the buttons along the panel.
        /// </summary>
        private const int ButtonColor = 0;
        private const int ButtonUndo = 1;
        private const int ButtonClear = 2;

        /// <summary>
        /// Scaled once, when the type is first used, and shared by every panel.
        /// </summary>
        private static readonly Size buttonSize = DpiHelper.GetScaledSize(24, 24);
        private static readonly Size swatchSize = DpiHelper.GetScaledSize(10, 10);
        /// <summary>
        /// One pen shared by every panel for the swatch frame.
        /// </summary>
        private static readonly Pen swatchBorderPen = new Pen(Color.FromArgb(0xdd, 0xdd, 0xdd));

        private IContainer components;

        /// <summary>
        /// Filled by UpdateLayout and indexed by the button constants.
        /// </summary>
        private readonly Rectangle[] buttonRects = new Rectangle[3];
        /// <summary>
        /// -1 means no button; set only for enabled buttons, because it comes from ButtonAt.
        /// </summary>
        private int hoverButton = -1;
        /// <summary>
        /// The button pressed with the left mouse button, kept until release; -1 means none.
        /// </summary>
        private int downButton = -1;

        /// <summary>
        /// Null until first opened, and set back to null by its FormClosed handler, so the next
        /// open creates a new palette.
        /// </summary>
        private WhiteBoardColorForm colorForm;

        /// <summary>
        /// Click counts since the last ResetDataCount, read by CollectData.
        /// </summary>
        private int colorCount;
        private int undoCount;
        private int clearCount;

        private WhiteBoardForm whiteBoard;

        /// <summary>
        /// The whiteboard the buttons act on, or null while none is shown.
        /// </summary>
        public WhiteBoardForm WhiteBoard
        {
            get { return whiteBoard; }
            set
            {
                // Assigning the same board again does nothing, which avoids subscribing twice.
                if (whiteBoard != value)
                {
                    // The old board is unsubscribed first, so it no longer repaints this panel
                    // after the swap.
                    if (whiteBoard != null)
                    {
                        whiteBoard.ElementsChanged -= OnElementsChanged;
                        whiteBoard.Config.ConfigChanged -= OnEditConfigChanged;
                    }

                    whiteBoard = value;

                    if (whiteBoard != null)
                    {
                        whiteBoard.ElementsChanged += OnElementsChanged;
                        whiteBoard.Config.ConfigChanged += OnEditConfigChanged;
                        whiteBoard.SetDataCollector(CollectData);
                    }

                    // An open palette follows the new board's Config, or gets null when there is
                    // no board.
                    if (colorForm != null)
                        colorForm.Config = whiteBoard?.Config;

                    // Repaints, because which buttons are enabled depends on the board.
                    UpdateWindowShow();
                }
            }
        }

        private bool isLandscape;

        public bool IsLandscape
        {
            get { return isLandscape; }
            set
            {
                if (isLandscape != value)
                {
                    isLandscape = value;
                    if (colorForm != null)
                        colorForm.IsLandscape = value;
                    // A change of orientation resizes the panel and moves the button rectangles.
                    UpdateLayout();
                }
            }
        }

        private bool fullscreened;

        public bool Fullscreened
        {
            get { return fullscreened; }
            set
            {
                if (fullscreened != value)
                {
                    fullscreened = value;
                    if (colorForm != null)
                        colorForm.Fullscreened = value;
                    // Fullscreen switches to the upright layout even in landscape, so the
                    // rectangles are rebuilt.
                    UpdateLayout();
                }
            }
        }

        public WhiteBoardOperForm()
        {
            InitializeComponent();
            SetToolTipFormStyle();

            this.Text = "";
            // Both flags start false, so the first layout is the upright 42 by 120 one.
            UpdateLayout();
        }

        /// <summary>
        /// Starts a new count, for a whiteboard that is shown afresh.
        /// </summary>
        public void ResetDataCount()
        {
            colorCount = 0;
            undoCount = 0;
            clearCount = 0;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Unsubscribes, so a closed panel is not kept alive by the whiteboard.
            WhiteBoard = null;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Hiding the panel also hides its palette.
            if (!Visible)
                ShowColorForm(false);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            // The palette is placed from this panel, so it closes when the panel moves.
            ShowColorForm(false);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Disabled buttons never get a hover state, because ButtonAt skips them.
            SetHoverButton(ButtonAt(e.Location));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetHoverButton(-1);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                // -1 when the press lands outside any enabled button, so that press can never
                // become a click.
                downButton = ButtonAt(e.Location);
                UpdateWindowShow();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int button = downButton;
            // Cleared before the click runs and the repaint happens, so the button is drawn
            // released.
            downButton = -1;

            // A click counts only when the button is released over the button it was pressed on.
            if (button != -1 && button == ButtonAt(e.Location))
                OnButtonClick(button);

            UpdateWindowShow();
        }

        #region 界面

        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            base.DrawOnBitmapBuffer(bitmap);

            using (var g = Graphics.FromImage(bitmap))
            {
                // Cleared first, so in fullscreen, where no background is drawn, only the buttons
                // are visible.
                g.Clear(Color.Transparent);

                // In fullscreen the panel sits in a gap of the toolbar, on the toolbar's own
                // background, so it draws none.
                if (!Fullscreened)
                {
                    if (IsLandscape)
                    {
                        ImageHelper.H3Stretch(ResMgr.Table.WhiteBoardOperBackLandscape,
                            new Padding(40, 0, 40, 0), bitmap, new Padding(40, 0, 40, 0));
                    }
                    else
                    {
                        ImageHelper.V3Stretch(ResMgr.Table.WhiteBoardOperBackPortrait,
                            new Padding(0, 40, 0, 40), bitmap, new Padding(0, 40, 0, 40));
                    }
                }

                for (int i = 0; i < buttonRects.Length; i++)
                {
                    Image image = GetButtonImage(i);
                    // A missing image leaves that button undrawn instead of failing the paint.
                    if (image != null)
                        g.DrawImage(image, buttonRects[i]);
                }

                // The colour button carries a swatch of the current pen colour.
                if (whiteBoard != null)
                {
                    Rectangle rect = buttonRects[ButtonColor];
                    // Centred in the colour button; at 96 DPI the upright button is at (9, 12), so
                    // the 10 by 10 swatch goes at (9 + 7, 12 + 7) = (16, 19).
                    Rectangle swatch = new Rectangle(rect.Left + (rect.Width - swatchSize.Width) / 2,
                        rect.Top + (rect.Height - swatchSize.Height) / 2, swatchSize.Width, swatchSize.Height);
                    using (Brush brush = new SolidBrush(whiteBoard.Config.LineColor))
                    {
                        g.FillRectangle(brush, swatch);
                    }
                    // The frame is drawn after the fill so it stays visible around pale colours.
                    g.DrawRectangle(swatchBorderPen, swatch);
                }
            }
        }

        private Image GetButtonImage(int button)
        {
            IResourceTable table = ResMgr.Table;
            switch (button)
            {
                case ButtonColor:
                    // The colour button has no greyed image: with no board it is disabled but
                    // shows its normal image.
                    return GetStateImage(button, table.WhiteBoardDropdownNormal, table.WhiteBoardDropdownFullscreenedNormal,
                        table.WhiteBoardDropdownHover, table.WhiteBoardDropdownDown, table.WhiteBoardDropdownNormal);
                case ButtonUndo:
                    return GetStateImage(button, table.WhiteBoardUndoNormal, table.WhiteBoardUndoFullscreenedNormal,
                        table.WhiteBoardUndoHover, table.WhiteBoardUndoDown, table.WhiteBoardUndoDisabled);
                default:
                    return GetStateImage(button, table.WhiteBoardClearNormal, table.WhiteBoardClearFullscreenedNormal,
                        table.WhiteBoardClearHover, table.WhiteBoardClearDown, table.WhiteBoardClearDisabled);
            }
        }

        private Image GetStateImage(int button, Image normal, Image fullscreenedNormal, Image hover, Image down, Image disabled)
        {
            // The checks run in order disabled, pressed, hovered, so a button that becomes
            // disabled while pressed shows the disabled image.
            if (!IsButtonEnabled(button))
                return disabled;
            if (downButton == button)
                return down;
            if (hoverButton == button)
                return hover;
            return Fullscreened ? fullscreenedNormal : normal;
        }

        /// <summary>
        /// Lines the buttons up along the panel: across in landscape, down otherwise (fullscreen
        /// included, where the panel fills a 120-pixel gap of the upright toolbar). At 96 DPI the
        /// buttons start at 12, 48 and 84.
        /// </summary>
        private void UpdateLayout()
        {
            // Fullscreen forces the upright layout even in landscape.
            bool across = IsLandscape && !Fullscreened;
            Size = across ? DpiHelper.GetScaledSize(120, 43) : DpiHelper.GetScaledSize(42, 120);

            int step = DpiHelper.GetScaledValue(36, across ? ScaleXY.X : ScaleXY.Y);
            int next = DpiHelper.GetScaledValue(12, across ? ScaleXY.X : ScaleXY.Y);
            for (int i = 0; i < buttonRects.Length; i++)
            {
                buttonRects[i] = across
                    ? new Rectangle(next, (Height - buttonSize.Height) / 2, buttonSize.Width, buttonSize.Height)
                    : new Rectangle((Width - buttonSize.Width) / 2, next, buttonSize.Width, buttonSize.Height);
                next += step;
            }

            // The size and positions change together, so the panel is redrawn in full.
            UpdateWindowShow();
        }
        #endregion

        #region 私有函数

        private bool IsButtonEnabled(int button)
        {
            // With no board every button is disabled, so none can hover, be pressed or be clicked.
            if (whiteBoard == null)
                return false;

            switch (button)
            {
                case ButtonUndo:
                    return whiteBoard.CanUndo;
                case ButtonClear:
                    // Clear is enabled only while the board holds at least one element.
                    return whiteBoard.ElementsCount > 0;
                default:
                    return true;
            }
        }

        /// <summary>
        /// The enabled button under the point, or -1.
        /// </summary>
        private int ButtonAt(Point location)
        {
            for (int i = 0; i < buttonRects.Length; i++)
            {
                // A disabled button under the point yields -1, as if the point were empty.
                if (buttonRects[i].Contains(location) && IsButtonEnabled(i))
                    return i;
            }
            return -1;
        }

        private void SetHoverButton(int button)
        {
            // Repaints only on a change, which avoids a redraw on every mouse move.
            if (hoverButton != button)
            {
                hoverButton = button;
                UpdateWindowShow();
            }
        }

        private void OnButtonClick(int button)
        {
            switch (button)
            {
                case ButtonColor:
                    colorCount++;
                    // Toggles the palette: it opens when missing or hidden and hides when visible.
                    ShowColorForm(colorForm == null || !colorForm.Visible);
                    break;
                case ButtonUndo:
                    undoCount++;
                    // whiteBoard is not null here, because ButtonAt returned undo only while a
                    // board existed and allowed an undo.
                    whiteBoard.Undo();
                    break;
                case ButtonClear:
                    clearCount++;
                    // Undoable, one step per element, so undo brings the strokes back one by one.
                    whiteBoard.RemoveAllElements(true);
                    break;
            }
        }

        /// <summary>
        /// Opens the palette beside the panel: to its right in portrait, above it in landscape,
        /// and to its left in fullscreen, where the toolbar stands at the screen's right edge.
        /// </summary>
        private void ShowColorForm(bool show)
        {
            if (!show)
            {
                colorForm?.Hide();
                return;
            }

            if (colorForm == null)
            {
                // The palette copies TopMost so it is not hidden behind a topmost panel, and Owner
                // keeps it tied to this panel.
                colorForm = new WhiteBoardColorForm
                {
                    Owner = this,
                    TopMost = TopMost,
                    IsLandscape = IsLandscape,
                    Fullscreened = Fullscreened
                };
                colorForm.FormClosed += (o, e) =>
                {
                    colorForm = null;
                };
            }
            // The palette's config is set again on each open, in case the board changed while the
            // palette was hidden.
            colorForm.Config = whiteBoard?.Config;

            // For example, in fullscreen a panel at (1800, 300) and a palette 200 wide put the
            // palette at (1600, 300).
            if (Fullscreened)
                colorForm.Location = new Point(Left - colorForm.Width, Top);
            else if (IsLandscape)
                colorForm.Location = new Point(Left, Top - colorForm.Height);
            else
                colorForm.Location = new Point(Right, Top);

            colorForm.Show();
        }

        private void OnElementsChanged(object sender, EventArgs e)
        {
            // Adding or removing elements changes whether undo and clear are enabled.
            UpdateWindowShow();
        }

        private void OnEditConfigChanged(EditConfigEventArgs e)
        {
            // Only LineColor is shown on the panel, through the swatch, so other settings cause no
            // repaint.
            if (e.Name == "LineColor")
                UpdateWindowShow();
        }

        /// <summary>
        /// Counts since the last ResetDataCount, only those above 0; e.g. two undos and one clear
        /// give { undo: "2", clear: "1" }.
        /// </summary>
        private Dictionary<string, string> CollectData()
        {
            // With no clicks the result is an empty dictionary.
            var data = new Dictionary<string, string>();
            if (colorCount > 0)
                data.Add("color", colorCount.ToString());
            if (undoCount > 0)
                data.Add("undo", undoCount.ToString());
            if (clearCount > 0)
                data.Add("clear", clearCount.ToString());
            return data;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer settings: an upright 42 by 120 panel, placed in code and kept out of the
        /// taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WhiteBoardOperForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(42, 120);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WhiteBoardOperForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WhiteBoardOperForm";
            this.ResumeLayout(false);

        }
    }
}
