/*
 * Shows a floating strip of six color swatches bound to an EditConfig's LineColor and renders it
 * into a bitmap buffer. A left click on a swatch writes LineColor; the config's ConfigChanged then
 * comes back through OnEditConfigChanged, which refreshes the Selected flags and raises
 * SelectedColorChanged. IsLandscape decides the strip orientation and the swatch rectangles.
 * Fullscreened only changes which background image is drawn. Hover flags are tracked from mouse
 * moves and trigger UpdateWindowShow when they change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.DrawingEdit;

namespace Zenvitor.ZenbeVex
{
    public class WhiteBoardColorForm : DirectDrawForm
    {
        /// <summary>
        /// These are static, so every instance shares them for the highlight backing and the swatch
        /// borders.
        /// </summary>
        private static readonly Brush slectedBackBrush = new SolidBrush(Color.FromArgb(216, 230, 239));
        private static readonly Pen borderPen = new Pen(Color.FromArgb(0xdd, 0xdd, 0xdd));

        /// <summary>
        /// Describes one swatch. Rect is in client coordinates and is set by UpdateLayout, Selected
        /// mirrors Config.LineColor, and Hovered is set by CheckMouseHover.
        /// </summary>
        private class ColorRect
        {
            public Color Color { get; set; }

            public Rectangle Rect { get; set; }

            public bool Selected { get; set; }

            public bool Hovered { get; set; }
        }

        private IContainer components;

        private List<ColorRect> colorRects = new List<ColorRect>();

        public Color SelectedColor
        {
            // Reads through Config, so Config must be set before this is read.
            get { return Config.LineColor; }
        }

        /// <summary>
        /// Starts as an empty delegate so OnEditConfigChanged can invoke it with no null check.
        /// </summary>
        public event Action SelectedColorChanged = () => {};

        private EditConfig config;

        public EditConfig Config
        {
            get { return config; }
            set
            {
                // Assigning the same config does nothing, so the handler is never subscribed
                // twice. The old config is unsubscribed first so its changes stop reaching this
                // form.
                if (config != value)
                {
                    if (config != null)
                        config.ConfigChanged -= OnEditConfigChanged;

                    config = value;

                    if (config != null)
                    {
                        config.ConfigChanged += OnEditConfigChanged;
                        // Syncs the Selected flags to the new config's current color. This does
                        // not redraw.
                        UpdateSelectedColor();
                    }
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
                    // Only the background choice in DrawOnBitmapBuffer depends on this flag, so no
                    // relayout is needed.
                    UpdateWindowShow();
                }
            }
        }

        public WhiteBoardColorForm()
        {
            InitializeComponent();
            SetToolTipFormStyle();

            // Runs UpdateLayout with IsLandscape false, which gives the portrait size of 42x212
            // scaled.
            CreateColorRects();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Clearing Config detaches the ConfigChanged handler from the config on close.
            Config = null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            CheckMouseHover(e.Location, false);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Passing knownFalse forces every hover flag to false, whatever the point is.
            CheckMouseHover(Point.Empty, true);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Only a left click picks a color. The first swatch containing the point wins, and a
            // null Config leaves everything unchanged.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                foreach (var colorRect in colorRects)
                {
                    if (colorRect.Rect.Contains(e.Location))
                    {
                        if (Config == null) break;
                        Config.LineColor = colorRect.Color;
                        break;
                    }
                }
            }

            // The form hides after any click, including right clicks and clicks between swatches.
            Hide();
        }
#region 界面

        protected override void DrawOnBitmapBuffer(Bitmap bitmap)
        {
            base.DrawOnBitmapBuffer(bitmap);

            using (var g = Graphics.FromImage(bitmap))
            {
                // The buffer is cleared to transparent so that pixels from the previous frame do
                // not show through the stretched background.
                g.Clear(Color.Transparent);

                // Landscape uses the horizontal stretch with 40-pixel end paddings, unless
                // fullscreened. Portrait and fullscreened use the vertical stretch.
                if (IsLandscape && !Fullscreened)
                {
                    ImageHelper.H3Stretch(ResMgr.Table.WhiteBoardColorBackLandscape,
                        new Padding(40, 0, 40, 0), bitmap, new Padding(40, 0, 40, 0));
                }
                else
                {
                    ImageHelper.V3Stretch(Fullscreened ? ResMgr.Table.WhiteBoardColorBackFullscreened :
                        ResMgr.Table.WhiteBoardColorBackPortrait, new Padding(0, 40, 0, 40),
                        bitmap, new Padding(0, 40, 0, 40));
                }

                foreach (var colorRect in colorRects)
                {
                    // The backing is filled before the swatch so the swatch covers its center. It
                    // is inflated by 8 scaled pixels per side, so at 96 DPI a 16-pixel swatch gets
                    // a 32-pixel backing.
                    if (colorRect.Selected || colorRect.Hovered)
                    {
                        Rectangle rect = colorRect.Rect;
                        int scaledWidth = DpiHelper.GetScaledValue(8, ScaleXY.X);
                        rect.Inflate(scaledWidth, scaledWidth);
                        g.FillRectangle(slectedBackBrush, rect);
                    }

                    using (Brush brush = new SolidBrush(colorRect.Color))
                    {
                        g.FillRectangle(brush, colorRect.Rect);
                    }

                    Rectangle borderRect = colorRect.Rect;
                    // A 1-pixel DrawRectangle with width w+1 spans Left-1 to Left+w, so the
                    // outline sits just outside the filled area.
                    borderRect = new Rectangle(borderRect.Left - 1, borderRect.Top - 1,
                        borderRect.Width + 1, borderRect.Height + 1);
                    g.DrawRectangle(borderPen, borderRect);
                }
            }
        }
        #endregion

#region 私有函数
        private void OnEditConfigChanged(EditConfigEventArgs e)
        {
            // Changes to any other config property are ignored.
            if (e.Name == "LineColor")
            {
                UpdateSelectedColor();
                SelectedColorChanged();
            }
        }

        private void UpdateSelectedColor()
        {
            foreach (var colorRect in colorRects)
            {
                // Color == compares known-color identity as well as ARGB, so a swatch is marked
                // only when its Color matches in both.
                colorRect.Selected = colorRect.Color == Config.LineColor;
            }
        }

        private void UpdateLayout()
        {
            // The strip is 212x43 scaled in landscape and 42x212 scaled in portrait.
            Size = IsLandscape ? DpiHelper.GetScaledSize(212, 43) : DpiHelper.GetScaledSize(42, 212);

            Size rectSize = DpiHelper.GetScaledSize(16, 16);
            int gapH = DpiHelper.GetScaledValue(16, ScaleXY.X);
            // nextH is the running offset along the strip, x in landscape and y in portrait. At 96
            // DPI the swatches start at 8, 41, 74, 107, 140 and 173, a step of 16+16+1, so the
            // last one ends at 189, inside 212.
            int nextH = DpiHelper.GetScaledValue(8, ScaleXY.X);

            foreach (var colorRect in colorRects)
            {
                if (IsLandscape)
                {
                    colorRect.Rect = new Rectangle(nextH, (Height - rectSize.Height) / 2,
                        rectSize.Width, rectSize.Height);
                    nextH += rectSize.Width;
                }
                else
                {
                    colorRect.Rect = new Rectangle((Width - rectSize.Width) / 2, nextH, 
                        rectSize.Width, rectSize.Height);
                    nextH += rectSize.Height;
                }

                nextH += gapH;
                // The extra pixel leaves room for the border drawn outside each swatch.
                nextH += 1;
            }
        }

        private void CreateColorRects()
        {
            // The array order is the strip order.
            Color[] colors = new[] { Color.Red, Color.Black, Color.White, Color.Blue,
                Color.FromArgb(250, 248, 117), Color.FromArgb(40, 215, 40) };

            for (int i = 0; i < colors.Length; i++)
            {
                colorRects.Add(new ColorRect
                {
                    Color = colors[i],
                    Rect = Rectangle.Empty
                });
            }

            UpdateLayout();
        }

        /// <summary>
        /// 鼠标划过
        /// </summary>
        /// <param name="mouseLocation"></param>
        /// <param name="knownFalse">mouseLocation Empty时置为false</param>
        private void CheckMouseHover(Point mouseLocation, bool knownFalse)
        {
            bool hoverChanged = false;
            bool existHovered = false;
            foreach (var colorRect in colorRects)
            {
                bool hovered = colorRect.Hovered;
                // At most one swatch is hovered, the first match in list order.
                colorRect.Hovered = (!existHovered && !knownFalse && colorRect.Rect.Contains(mouseLocation));
                hoverChanged |= (hovered != colorRect.Hovered);
                existHovered |= colorRect.Hovered;
            }

            // Redraws only when a flag actually flipped, so moving within one swatch does not
            // repaint.
            if (hoverChanged)
                UpdateWindowShow();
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WhiteBoardColorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(42, 212);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WhiteBoardColorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WhiteBoardColorForm";
            this.ResumeLayout(false);

        }
    }
}
