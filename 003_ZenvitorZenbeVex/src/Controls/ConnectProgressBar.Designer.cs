using Zenvitor.ZenbeVex.Mirror;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class ConnectProgressBar : UserControl
    {
        #region Fields

        static readonly Brush textBrush;
        static readonly Brush backBrush;
        static readonly Brush foreBrush;
        static readonly StringFormat textFormat;

        static readonly Size textSize;
        static readonly int hspcing;
        static readonly int shadowWidth;

        static readonly int stickHeight;

        int progress;

        #endregion Fields

        #region Properties

        [DefaultValue(0)]
        public int Progress
        {
            get { return this.progress; }
            set
            {
                int progress = value < 0 ? 0 : (value > 100 ? 100 : value);
                if (progress != this.progress)
                {
                    this.progress = progress;
                    this.Invalidate();
                }
            }
        }

        #endregion Properties

        #region Methods

        static ConnectProgressBar()
        {
            textBrush = new SolidBrush(Color.FromArgb(13, 131, 251));
            backBrush = new SolidBrush(Color.FromArgb(238, 238, 238));
            foreBrush = new SolidBrush(Color.FromArgb(13, 131, 251));
            textFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);

            textSize = DpiHelper.GetScaledSize(44, 25);
            hspcing = DpiHelper.GetScaledValue(32, ScaleXY.X);
            shadowWidth = DpiHelper.GetScaledValue(2, ScaleXY.X);

            stickHeight = DpiHelper.GetScaledValue(8, ScaleXY.Y);

            textFormat.Alignment = StringAlignment.Center;
            textFormat.LineAlignment = StringAlignment.Center;
        }

        public ConnectProgressBar()
        {
            InitializeComponent();

            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.Clear(this.DesignMode ? Color.Gray : Color.White);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            DrawTip(e.Graphics);
            DrawStick(e.Graphics);
        }

        private void DrawTip(Graphics graphics)
        {
            int x = ConnectProgressBar.hspcing + (this.Width - ConnectProgressBar.hspcing * 2) * this.Progress / 100 - ConnectProgressBar.textSize.Width / 2;
            int y = 0;

            using (GraphicsPath path = CalcTipBorder(x, y))
            {
                PathShadow.DrawShadow(graphics, path, ConnectProgressBar.shadowWidth);
            }

            graphics.DrawString(string.Format("{0}%", this.Progress), Fonts.Font12, ConnectProgressBar.textBrush,
                new Rectangle(x, y, ConnectProgressBar.textSize.Width, ConnectProgressBar.textSize.Height), ConnectProgressBar.textFormat);
        }

        private void DrawStick(Graphics graphics)
        {
            using (GraphicsPath path = CalcStickBorder(ConnectProgressBar.hspcing,
                this.Height - ConnectProgressBar.stickHeight - 1, this.Width - ConnectProgressBar.hspcing * 2, ConnectProgressBar.stickHeight))
            {
                using (Region pathRegion = new Region(path))
                {
                    graphics.FillRegion(ConnectProgressBar.backBrush, pathRegion);
                }

                using (Pen pen = new Pen(ConnectProgressBar.backBrush))
                {
                    graphics.DrawPath(pen, path);
                }
            }

            if (this.Progress > 0)
            {
                using (GraphicsPath path = CalcStickBorder(ConnectProgressBar.hspcing,
                    this.Height - ConnectProgressBar.stickHeight - 1, (this.Width - ConnectProgressBar.hspcing * 2) * this.Progress / 100, ConnectProgressBar.stickHeight))
                {
                    using (Region pathRegion = new Region(path))
                    {
                        graphics.FillRegion(ConnectProgressBar.foreBrush, pathRegion);
                    }

                    using (Pen pen = new Pen(ConnectProgressBar.foreBrush))
                    {
                        graphics.DrawPath(pen, path);
                    }
                }
            }
        }

        private static GraphicsPath CalcTipBorder(int x, int y)
        {
            int width = ConnectProgressBar.textSize.Width;
            int height = ConnectProgressBar.textSize.Height;
            int radius = DpiHelper.GetScaledValue(4, ScaleXY.X);
            int arrowRadius = ConnectProgressBar.shadowWidth;

            GraphicsPath path = new GraphicsPath();

            path.AddLine(x + radius, y, x + width - radius * 2, y);
            path.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 90);
            path.AddLine(x + width, y + radius, x + width, y + height - radius * 2);

            path.AddArc(x + width - radius * 2, y + height - radius * 2, radius * 2, radius * 2, 0, 90);
            path.AddLine(x + width - radius * 2, y + height, x + (width + arrowRadius) / 2, y + height);
            path.AddLine(x + (width + arrowRadius) / 2, y + height, x + width / 2, y + height + arrowRadius);
            path.AddLine(x + width / 2, y + height + arrowRadius, x + (width - arrowRadius) / 2, y + height);
            path.AddLine(x + (width - arrowRadius) / 2, y + height, x + radius, y + height);

            path.AddArc(x, y + height - radius * 2, radius * 2, radius * 2, 90, 90);
            path.AddLine(x, y + height - radius * 2, x, y + radius);
            path.AddArc(x, y, radius * 2, radius * 2, 180, 90);
            path.CloseFigure();
            return path;
        }

        private static GraphicsPath CalcStickBorder(int x, int y, int width, int height)
        {
            int radius = height / 2;
            GraphicsPath path = new GraphicsPath();
            if (width > radius * 2)
            {
                path.AddLine(x + radius, y, x + width - radius * 2, y);
                path.AddArc(x + width - radius * 2, y, radius * 2, radius * 2, 270, 180);
                path.AddLine(x + width - radius * 2, y + height, x + radius, y + height);
                path.AddArc(x, y, radius * 2, radius * 2, 90, 180);
                path.CloseFigure();
            }
            else
            {
                path.AddEllipse(x, y, width, height);
            }
            return path;
        }

        #endregion Methods

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ConnectingProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ConnectingProgressBar";
            this.Size = new System.Drawing.Size(312, 40);
            this.ResumeLayout(false);
        }

        #endregion 组件设计器生成的代码
    }
}
