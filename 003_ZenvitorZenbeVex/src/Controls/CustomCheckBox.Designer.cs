using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    [DefaultEvent("CheckedChanged")]
    public class CustomCheckBox : UserControl
    {
        #region Fields

        static int imageTextSpacing;
        static StringFormat textStrFormat;

        private bool _checked;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Checked Property
        /// </summary>
        public bool Checked
        {
            get { return this._checked; }
            set
            {
                if (this._checked != value)
                {
                    this._checked = value;
                    this.Invalidate();
                    this.CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        CustomCheckBox.ImageStyle style;
        [DefaultValue(ImageStyle.Rect16)]
        public CustomCheckBox.ImageStyle Style
        {
            get { return this.style; }
            set
            {
                if (this.style != value)
                {
                    this.style = value;
                    this.Invalidate();
                }
            }
        }

        public bool UseVisualStyleBackColor
        {
            get;
            set;
        }

        private string textStr = "";

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string TextStr
        {
            get { return textStr; }
            set
            {
                if (textStr != value)
                {
                    textStr = value;
                    if (this.IsHandleCreated)
                    {
                        if (this.AutoSize)
                            this.UpdateWidth();
                        this.Invalidate();
                    }
                    this.TooltipText = this.textStr;
                }
            }
        }

        private string tooltipText = "";

        public string TooltipText
        {
            get { return tooltipText; }
            set
            {
                if (tooltipText != value)
                {
                    tooltipText = value;
                    toolTip.SetToolTip(this, this.tooltipText);
                }
            }
        }

        private Size ImageSize
        {
            get
            {
                if ((this.style == CustomCheckBox.ImageStyle.Rect14) || (this.style == CustomCheckBox.ImageStyle.Circle16))
                {
                    return DpiHelper.GetScaledSize(14, 14);
                }
                return DpiHelper.GetScaledSize(16, 16);
            }
        }

        public int MaxWidth
        {
            get;
            set;
        }
        #endregion Properties

        #region Methods

        static CustomCheckBox()
        {
            imageTextSpacing = DpiHelper.GetScaledValue(6, ScaleXY.X);
            textStrFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
            textStrFormat.LineAlignment = System.Drawing.StringAlignment.Center;
        }

        public event EventHandler CheckedChanged = (a, b) => { };

        public CustomCheckBox()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
        }

        public void UpdateWidth()
        {
            int cx = DpiHelper.GetScaledValue(4, ScaleXY.X);

            int imageWidth = this.ImageSize.Width;
            int imageHeight = (int)this.Font.GetHeight();
            cx += imageWidth;
            using (Graphics g = this.CreateGraphics())
            {
                Size sizeText = g.MeasureString(this.TextStr, this.Font, 10000, textStrFormat).ToSize();
                cx += sizeText.Width + imageHeight;
            }
            this.Width = (MaxWidth > 0 && cx > MaxWidth) ? MaxWidth : cx;
            this.Invalidate();
        }

        bool mouseIsOn;

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.mouseIsOn = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseIsOn = false;
            this.Invalidate();
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.Style == ImageStyle.Rect14 || this.Style == ImageStyle.Rect16)
            {
                this.Checked = !this.Checked;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = GetImage();
            Rectangle rectImage = this.GetImageRect();
            e.Graphics.DrawImage(image, rectImage);

            // Draw text
            if (!string.IsNullOrEmpty(TextStr))
            {
                using (Brush foreBrush = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(this.TextStr, this.Font, foreBrush, GetTextRect(), textStrFormat);
                }
            }

            if (!this.Enabled)
            {
                e.Graphics.FillRectangle(DisableMask.DisabledMaskBrush, this.ClientRectangle);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (!this.Enabled)
            {
                this.BackColor = SystemColors.Control;
                return;
            }

            this.BackColor = Color.Transparent;
        }

        private Rectangle GetImageRect()
        {
            Size imageSize = this.ImageSize;
            return new Rectangle(
                this.ClientRectangle.Left,
                this.ClientRectangle.Top + ((this.ClientRectangle.Height - imageSize.Height) / 2),
                imageSize.Width, imageSize.Height);
        }

        private Image GetImage()
        {
            switch (this.Style)
            {
                case CustomCheckBox.ImageStyle.Circle16:
                    if (!this.Checked)
                    {
                        if (!this.mouseIsOn)
                        {
                            return ResMgr.Table.CheckBoxCircle16Normal;
                        }

                        return ResMgr.Table.CheckBoxCircle16Hover;
                    }
                    return ResMgr.Table.CheckBoxCircle16Selected;

                case CustomCheckBox.ImageStyle.Rect14:
                    if (!this.Checked)
                    {
                        if (!this.mouseIsOn)
                        {
                            return ResMgr.Table.CheckBoxRect14Normal;
                        }

                        return ResMgr.Table.CheckBoxRect14Hover;
                    }
                    return ResMgr.Table.CheckBoxRect14Selected;

                default:
                    if (!this.Checked)
                    {
                        if (!this.mouseIsOn)
                        {
                            return ResMgr.Table.CheckBoxRect16Normal;
                        }

                        return ResMgr.Table.CheckBoxRect16Hover;
                    }
                    return ResMgr.Table.CheckBoxRect16Selected;
            }
        }

        private Rectangle GetTextRect()
        {
            int xText = this.ClientRectangle.Left + this.ImageSize.Width + CustomCheckBox.imageTextSpacing;

            return new Rectangle(xText, this.ClientRectangle.Top, this.Width - xText, this.ClientRectangle.Height);
        }

        #endregion Methods

        public enum ImageStyle
        {
            Rect16,
            Circle16,
            Rect14
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // CustomCheckBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "CustomCheckBox";
            this.Size = new System.Drawing.Size(12, 12);
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
