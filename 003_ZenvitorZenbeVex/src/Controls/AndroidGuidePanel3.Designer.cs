namespace Zenvitor.ZenbeVex.Controls
{
    partial class AndroidGuidePanel3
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
            this.lblThirdStep = new System.Windows.Forms.Label();
            this.lnkLastStep = new System.Windows.Forms.LinkLabel();
            this.lnkEnterMainPage = new System.Windows.Forms.LinkLabel();
            this.webAndroid = new Zenvitor.ZenbeVex.Controls.WebBrowerEx();
            this.SuspendLayout();
            // 
            // lblThirdStep
            // 
            this.lblThirdStep.AutoSize = true;
            this.lblThirdStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblThirdStep.Location = new System.Drawing.Point(24, 80);
            this.lblThirdStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblThirdStep.Name = "lblThirdStep";
            this.lblThirdStep.Size = new System.Drawing.Size(87, 15);
            this.lblThirdStep.TabIndex = 2;
            this.lblThirdStep.Text = "Third Step";
            // 
            // lnkLastStep
            // 
            this.lnkLastStep.AutoSize = true;
            this.lnkLastStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLastStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lnkLastStep.Location = new System.Drawing.Point(15, 466);
            this.lnkLastStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkLastStep.Name = "lnkLastStep";
            this.lnkLastStep.Size = new System.Drawing.Size(79, 15);
            this.lnkLastStep.TabIndex = 3;
            this.lnkLastStep.TabStop = true;
            this.lnkLastStep.Text = "Last Step";
            this.lnkLastStep.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkLastStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastStep_LinkClicked);
            // 
            // lnkEnterMainPage
            // 
            this.lnkEnterMainPage.AutoSize = true;
            this.lnkEnterMainPage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkEnterMainPage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkEnterMainPage.Location = new System.Drawing.Point(235, 466);
            this.lnkEnterMainPage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkEnterMainPage.Name = "lnkEnterMainPage";
            this.lnkEnterMainPage.Size = new System.Drawing.Size(119, 15);
            this.lnkEnterMainPage.TabIndex = 4;
            this.lnkEnterMainPage.TabStop = true;
            this.lnkEnterMainPage.Text = "Enter MainPage";
            this.lnkEnterMainPage.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkEnterMainPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkEnterMainPage_LinkClicked);
            // 
            // webAndroid
            // 
            this.webAndroid.IsWebBrowserContextMenuEnabled = false;
            this.webAndroid.Location = new System.Drawing.Point(25, 99);
            this.webAndroid.Margin = new System.Windows.Forms.Padding(2);
            this.webAndroid.MinimumSize = new System.Drawing.Size(15, 16);
            this.webAndroid.Name = "webAndroid";
            this.webAndroid.Size = new System.Drawing.Size(288, 338);
            this.webAndroid.TabIndex = 5;
            // 
            // AndroidGuidePanel3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.webAndroid);
            this.Controls.Add(this.lnkEnterMainPage);
            this.Controls.Add(this.lnkLastStep);
            this.Controls.Add(this.lblThirdStep);
            this.Name = "AndroidGuidePanel3";
            this.Controls.SetChildIndex(this.lblThirdStep, 0);
            this.Controls.SetChildIndex(this.lnkLastStep, 0);
            this.Controls.SetChildIndex(this.lnkEnterMainPage, 0);
            this.Controls.SetChildIndex(this.webAndroid, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblThirdStep;
        private System.Windows.Forms.LinkLabel lnkLastStep;
        private System.Windows.Forms.LinkLabel lnkEnterMainPage;
        private WebBrowerEx webAndroid;
    }
}
