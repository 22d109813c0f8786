/*
 * Shows a popup window built on RectFrameForm with a dark title bar and its own close-button
 * images. The close button, title and icon areas are laid out in DPI-scaled pixels. When loaded,
 * the popup centers on its owner if the owner is visible and not minimized. From the moment it is
 * shown until it closes, it listens for the main form's AppExiting event so it hides and closes
 * itself when the application exits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// 弹出窗体.
    /// </summary>
    public class RectPopupForm : RectFrameForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public RectPopupForm()
        {
            InitializeComponent();
        }

        #region 清理所有正在使用的资源
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // 释放 Manned 资源
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // 释放 Native 资源
            base.Dispose(disposing);
        }
        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RectPopupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "RectPopupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RectPopupForm";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 标题背景画刷.
        /// </summary>
        private static readonly Brush winTitleBrush = new SolidBrush(Color.FromArgb(51, 51, 51));

        /// <summary>
        /// Gets 标题背景颜色
        /// </summary>
        protected override Brush WinTitleBrush
        {
            // A single static dark-gray brush, with RGB 51, 51, 51, is shared by all popups and
            // never disposed per instance.
            get
            {
                return winTitleBrush;
            }
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Without a visible, non-minimized owner, the form keeps the CenterScreen start
            // position set in InitializeComponent.
            if (this.Owner != null && this.Owner.Visible && this.Owner.WindowState != FormWindowState.Minimized)
            {
                this.CenterToParent();
            }
        }

        /// <inheritdoc />
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The DesignMode check keeps the designer from touching AppMainForm.Instance.
            if (!DesignMode)
            {
                // Subscribing here and unsubscribing in OnClosed keeps the main form's event from
                // holding on to popups that are already closed.
                AppMainForm.Instance.AppExiting += this.OnAppExiting;
            }
        }

        /// <inheritdoc />
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (!DesignMode)
            {
                AppMainForm.Instance.AppExiting -= this.OnAppExiting;
            }
        }

        /// <summary>
        /// 绘制按钮.
        /// </summary>
        /// <param name="graphics">绘图目标</param>
        protected override void DrawButtons(Graphics graphics)
        {
            // Pressed takes precedence over hover, and hover over normal.
            Image image = this.MouseDownBtnClose ? ResMgr.Table.RectPopupCloseBtnDown : this.MouseHoverBtnClose ? ResMgr.Table.RectPopupCloseBtnHover : ResMgr.Table.RectPopupCloseBtnNormal;
            graphics.DrawImage(
                image,
                this.GetCloseButtonRect());
        }

        /// <inheritdoc />
        protected override Rectangle GetCloseButtonRect()
        {
            // At 100% scale with a Width of 284, the button sits at x = 284 − 10 − 13 = 261, y =
            // 10, and is 13 × 13 in size.
            return new Rectangle(Width - DpiHelper.GetScaledValue(10, ScaleXY.X) - buttonSize.Width,
                DpiHelper.GetScaledValue(10, ScaleXY.Y), buttonSize.Width, buttonSize.Height);
        }

        /// <inheritdoc />
        protected override Rectangle GetTitleRect()
        {
            // The title spans from the scaled 36-pixel mark, just right of the icon, to the left
            // edge of the close button, over the full header height.
            return Rectangle.FromLTRB(
                DpiHelper.GetScaledValue(36, ScaleXY.X),
                0,
                Width - DpiHelper.GetScaledValue(10, ScaleXY.X) - buttonSize.Width,
                RectFrameForm.HEADER_HEIGHT);
        }

        /// <inheritdoc />
        protected override System.Drawing.Rectangle GetIconRect()
        {
            return new Rectangle(
                DpiHelper.GetScaledPoint(10, 10),
                DpiHelper.GetScaledSize(22, 22));
        }

        /// <summary>
        /// Scaled once when the type is initialized, so later DPI changes do not resize the button.
        /// </summary>
        private static readonly Size buttonSize = DpiHelper.GetScaledSize(13, 13);

        private void OnAppExiting(object sender, EventArgs e)
        {
            // Hidden first so the popup disappears at once, before DoClose runs.
            this.Hide();
            this.DoClose();
        }

    }
}
