namespace Zenvitor.ZenbeVex.Controls
{
    partial class IPSelectCtrl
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
            this.components = new System.ComponentModel.Container();
            this.lblIp = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.meuIPs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnChooseIP = new Zenvitor.ZenbeVex.Controls.ImageButton();
            this.SuspendLayout();
            // 
            // lblIp
            // 
            this.lblIp.AutoSize = true;
            this.lblIp.Location = new System.Drawing.Point(28, 16);
            this.lblIp.Name = "lblIp";
            this.lblIp.Size = new System.Drawing.Size(95, 12);
            this.lblIp.TabIndex = 10;
            this.lblIp.Text = "255.255.255.255";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(0, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(23, 12);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "IP:";
            // 
            // meuIPs
            // 
            this.meuIPs.Name = "meuIPs";
            this.meuIPs.Size = new System.Drawing.Size(61, 4);
            this.meuIPs.Opening += new System.ComponentModel.CancelEventHandler(this.meuIPs_Opening);
            // 
            // btnChooseIP
            // 
            this.btnChooseIP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChooseIP.ImageDown = null;
            this.btnChooseIP.ImageHover = null;
            this.btnChooseIP.ImageNormal = null;
            this.btnChooseIP.Location = new System.Drawing.Point(120, 4);
            this.btnChooseIP.Name = "btnChooseIP";
            this.btnChooseIP.Size = new System.Drawing.Size(24, 24);
            this.btnChooseIP.TabIndex = 9;
            this.btnChooseIP.Click += new System.EventHandler(this.btnChooseIP_Click);
            // 
            // IPSelectCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblIp);
            this.Controls.Add(this.btnChooseIP);
            this.Name = "IPSelectCtrl";
            this.Size = new System.Drawing.Size(200, 32);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private ImageButton btnChooseIP;
        private System.Windows.Forms.Label lblIp;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ContextMenuStrip meuIPs;
    }
}
