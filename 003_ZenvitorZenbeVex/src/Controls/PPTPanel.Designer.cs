namespace Zenvitor.ZenbeVex.Controls
{
    partial class PPTPanel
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnDisconnect = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.lblPpt = new System.Windows.Forms.Label();
            this.timerName = new System.Windows.Forms.Timer(this.components);
            this.lblWpsTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblTitle.Location = new System.Drawing.Point(32, 282);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(125, 12);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Connected with phone";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.AutoWidth = false;
            this.btnDisconnect.BackColor = System.Drawing.Color.Transparent;
            this.btnDisconnect.CustomFont = true;
            this.btnDisconnect.DownImage = null;
            this.btnDisconnect.Font = new System.Drawing.Font("Arial", 9F);
            this.btnDisconnect.HoverImage = null;
            this.btnDisconnect.HPadding = 30;
            this.btnDisconnect.ImageSize = new System.Drawing.Size(0, 0);
            this.btnDisconnect.Location = new System.Drawing.Point(56, 382);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.NormalImage = null;
            this.btnDisconnect.Size = new System.Drawing.Size(88, 32);
            this.btnDisconnect.TabIndex = 2;
            this.btnDisconnect.TextStr = "Disconnect";
            this.btnDisconnect.RegionClick += new System.EventHandler(this.btnDisconnect_RegionClick);
            // 
            // lblPpt
            // 
            this.lblPpt.AutoSize = true;
            this.lblPpt.ForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.lblPpt.Location = new System.Drawing.Point(143, 88);
            this.lblPpt.Name = "lblPpt";
            this.lblPpt.Size = new System.Drawing.Size(23, 12);
            this.lblPpt.TabIndex = 3;
            this.lblPpt.Text = "PPT";
            // 
            // timerName
            // 
            this.timerName.Interval = 1000;
            this.timerName.Tick += new System.EventHandler(this.timerName_Tick);
            // 
            // lblWpsTip
            // 
            this.lblWpsTip.AutoSize = true;
            this.lblWpsTip.ForeColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.lblWpsTip.Location = new System.Drawing.Point(32, 325);
            this.lblWpsTip.Name = "lblWpsTip";
            this.lblWpsTip.Size = new System.Drawing.Size(53, 12);
            this.lblWpsTip.TabIndex = 4;
            this.lblWpsTip.Text = "wps help";
            this.lblWpsTip.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblWpsTip.Visible = false;
            // 
            // PPTPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Controls.Add(this.lblWpsTip);
            this.Controls.Add(this.lblPpt);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.lblTitle);
            this.Name = "PPTPanel";
            this.Size = new System.Drawing.Size(360, 500);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.btnDisconnect, 0);
            this.Controls.SetChildIndex(this.lblPpt, 0);
            this.Controls.SetChildIndex(this.lblWpsTip, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private RoundButton btnDisconnect;
        private System.Windows.Forms.Label lblPpt;
        private System.Windows.Forms.Timer timerName;
        private System.Windows.Forms.Label lblWpsTip;
    }
}
