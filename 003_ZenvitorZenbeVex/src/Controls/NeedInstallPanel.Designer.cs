namespace Zenvitor.ZenbeVex.Controls
{
    partial class NeedInstallPanel
    {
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
            lnkCheckDetail = new System.Windows.Forms.LinkLabel();
            lblTitle = new System.Windows.Forms.Label();
            picDriver = new System.Windows.Forms.PictureBox();
            lblDesc = new System.Windows.Forms.Label();
            lnkCancel = new System.Windows.Forms.LinkLabel();
            btnReConnect = new Zenvitor.ZenbeVex.Controls.RoundButton();
            browser = new Zenvitor.ZenbeVex.Controls.WebBrowerEx();
            ((System.ComponentModel.ISupportInitialize)(picDriver)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkCheckDetail
            // 
            lnkCheckDetail.ActiveLinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            lnkCheckDetail.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            lnkCheckDetail.AutoSize = true;
            lnkCheckDetail.LinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            lnkCheckDetail.Location = new System.Drawing.Point(149, 394);
            lnkCheckDetail.MaximumSize = new System.Drawing.Size(250, 0);
            lnkCheckDetail.Name = "lnkCheckDetail";
            lnkCheckDetail.Size = new System.Drawing.Size(83, 12);
            lnkCheckDetail.TabIndex = 6;
            lnkCheckDetail.TabStop = true;
            lnkCheckDetail.Text = "Check details";
            lnkCheckDetail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            lnkCheckDetail.VisitedLinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            lnkCheckDetail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkCheckDetail_LinkClicked);
            // 
            // lblTitle
            // 
            lblTitle.AutoSize = true;
            lblTitle.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            lblTitle.Location = new System.Drawing.Point(143, 60);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new System.Drawing.Size(35, 12);
            lblTitle.TabIndex = 7;
            lblTitle.Text = "Title";
            // 
            // picDriver
            // 
            picDriver.BackColor = System.Drawing.Color.Transparent;
            picDriver.Location = new System.Drawing.Point(58, 120);
            picDriver.Name = "picDriver";
            picDriver.Size = new System.Drawing.Size(220, 190);
            picDriver.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            picDriver.TabIndex = 8;
            picDriver.TabStop = false;
            // 
            // lblDesc
            // 
            lblDesc.AutoSize = true;
            lblDesc.ForeColor = System.Drawing.Color.FromArgb(78, 96, 127);
            lblDesc.Location = new System.Drawing.Point(149, 358);
            lblDesc.Name = "lblDesc";
            lblDesc.Size = new System.Drawing.Size(35, 12);
            lblDesc.TabIndex = 9;
            lblDesc.Text = "Title";
            lblDesc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lnkCancel
            // 
            lnkCancel.ActiveLinkColor = System.Drawing.Color.FromArgb(153, 153, 153);
            lnkCancel.AutoSize = true;
            lnkCancel.LinkColor = System.Drawing.Color.FromArgb(102, 102, 102);
            lnkCancel.Location = new System.Drawing.Point(132, 467);
            lnkCancel.Name = "lnkCancel";
            lnkCancel.Size = new System.Drawing.Size(41, 12);
            lnkCancel.TabIndex = 59;
            lnkCancel.TabStop = true;
            lnkCancel.Text = "Cancel";
            lnkCancel.VisitedLinkColor = System.Drawing.Color.FromArgb(153, 153, 153);
            lnkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(lnkCancel_LinkClicked);
            // 
            // btnReConnect
            // 
            btnReConnect.AutoWidth = false;
            btnReConnect.BackColor = System.Drawing.Color.Transparent;
            btnReConnect.CustomFont = false;
            btnReConnect.DownImage = null;
            btnReConnect.Font = new System.Drawing.Font("Arial", 10.5F);
            btnReConnect.HoverImage = null;
            btnReConnect.HPadding = 30;
            btnReConnect.ImageSize = new System.Drawing.Size(0, 0);
            btnReConnect.Location = new System.Drawing.Point(121, 422);
            btnReConnect.Name = "btnReConnect";
            btnReConnect.NormalImage = null;
            btnReConnect.Size = new System.Drawing.Size(133, 30);
            btnReConnect.TabIndex = 60;
            btnReConnect.TextStr = "Reconnect";
            btnReConnect.RegionClick += new System.EventHandler(btnReConnect_RegionClick);
            // 
            // browser
            // 
            browser.AllowWebBrowserDrop = false;
            browser.IsWebBrowserContextMenuEnabled = false;
            browser.Location = new System.Drawing.Point(0, 120);
            browser.MinimumSize = new System.Drawing.Size(20, 20);
            browser.Name = "browser";
            browser.ScriptErrorsSuppressed = true;
            browser.ScrollBarsEnabled = false;
            browser.Size = new System.Drawing.Size(360, 232);
            browser.TabIndex = 61;
            browser.Visible = false;
            browser.WebBrowserShortcutsEnabled = false;
            // 
            // NeedInstallPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(btnReConnect);
            this.Controls.Add(lnkCancel);
            this.Controls.Add(lblDesc);
            this.Controls.Add(picDriver);
            this.Controls.Add(lblTitle);
            this.Controls.Add(lnkCheckDetail);
            this.Controls.Add(browser);
            this.Name = "NeedInstallPanel";
            this.Size = new System.Drawing.Size(360, 500);
            this.Controls.SetChildIndex(browser, 0);
            this.Controls.SetChildIndex(lnkCheckDetail, 0);
            this.Controls.SetChildIndex(lblTitle, 0);
            this.Controls.SetChildIndex(picDriver, 0);
            this.Controls.SetChildIndex(lblDesc, 0);
            this.Controls.SetChildIndex(lnkCancel, 0);
            this.Controls.SetChildIndex(btnReConnect, 0);
            ((System.ComponentModel.ISupportInitialize)(picDriver)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.LinkLabel lnkCheckDetail;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picDriver;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.LinkLabel lnkCancel;
        private RoundButton btnReConnect;
        private WebBrowerEx browser;
    }
}
