/*
 * A base dialog built on RectFrameForm that paints its own light gray header with a
 * state-dependent close button, and closes itself when the application's main form raises
 * AppExiting. It supplies RectFrameForm's header brush, button drawing, close-button rectangle and
 * title rectangle. The close button is placed from the right edge, and the title area ends where
 * the button begins. The AppExiting handler is attached in OnShown and detached in OnClosed, so a
 * form is subscribed only between being shown and being closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Zenvitor.ZenbeVex
{
    public class RegisterBaseForm : RectFrameForm
    {
        #region Field definitions
        /// <summary>
        /// Shared by every instance, so all register dialogs paint the same header color.
        /// </summary>
        static readonly Brush headBrush = new SolidBrush(Color.FromArgb(245, 245, 245));
        /// <summary>
        /// Scaled once, when the type is first used, from a 13 by 13 logical size.
        /// </summary>
        static readonly Size buttonSize = DpiHelper.GetScaledSize(13, 13);
        #endregion

        #region RectFrame Overrides
        protected override Brush WinHeaderBrush
        {
            get
            {
                return RegisterBaseForm.headBrush;
            }
        }
        #endregion

        #region Constructor
        public RegisterBaseForm()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Form Operations
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // This replaces the designer's CenterParent: forms with no owner are centered on the
            // screen instead.
            this.StartPosition = Owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Skipped in the designer, where AppMainForm.Instance is not set up.
            if (!this.DesignMode)
            {
                AppMainForm.Instance.AppExiting += OnAppExiting;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (!this.DesignMode)
            {
                // Detaching keeps the main form's event from holding a reference to a closed
                // dialog and calling DoClose on it again.
                AppMainForm.Instance.AppExiting -= OnAppExiting;
            }
        }

        protected override void DrawButtons(Graphics graphics)
        {
            // The pressed state wins over hover, and hover wins over normal.
            Image img = this.MouseDownBtnClose ? ResMgr.Table.MainWinCloseBtnDown : (this.MouseHoverBtnClose ? ResMgr.Table.MainWinCloseBtnHover : ResMgr.Table.MainWinCloseBtnNormal);
            graphics.DrawImage(img, GetCloseButtonRect());
        }

        protected override Rectangle GetCloseButtonRect()
        {
            // The button's right edge sits a scaled 14 pixels inside the form and is centered in
            // the header; at unscaled DPI with Width 402 this gives x = 402 - 14 - 13 = 375.
            return new Rectangle(
                Width - DpiHelper.GetScaledValue(14, ScaleXY.X) - buttonSize.Width,
                (RectFrameForm.HEADER_HEIGHT - buttonSize.Height) / 2,
                buttonSize.Width, buttonSize.Height);
        }

        protected override Rectangle GetTitleRect()
        {
            int x = 0;
            int y = 0;
            // The same expression as the close button's x, so the title area stops at the button's
            // left edge and text never runs under it.
            int w = Width - DpiHelper.GetScaledValue(14, ScaleXY.X) - buttonSize.Width;
            int h = RectFrameForm.HEADER_HEIGHT;
            return new Rectangle(x, y, w, h);
        }

        #endregion

        #region Event Handlers
        void OnAppExiting(object sender, EventArgs e)
        {
            DoClose();
        }
        #endregion

        #region Disposer & Component Desginer Code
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RegisterBaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(402, 262);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterBaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RegisterBaseForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
