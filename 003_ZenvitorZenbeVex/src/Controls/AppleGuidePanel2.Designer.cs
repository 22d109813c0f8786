using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    partial class AppleGuidePanel2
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
            this.lnkLastStep = new System.Windows.Forms.LinkLabel();
            this.lnkNextStep = new System.Windows.Forms.LinkLabel();
            this.netPanel = new Zenvitor.ZenbeVex.Controls.NetInfoPanel();
            this.lblSecondStep = new Zenvitor.ZenbeVex.Controls.RtfLabel();
            this.SuspendLayout();
            // 
            // lnkLastStep
            // 
            this.lnkLastStep.AutoSize = true;
            this.lnkLastStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLastStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lnkLastStep.Location = new System.Drawing.Point(17, 470);
            this.lnkLastStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkLastStep.Name = "lnkLastStep";
            this.lnkLastStep.Size = new System.Drawing.Size(59, 12);
            this.lnkLastStep.TabIndex = 4;
            this.lnkLastStep.TabStop = true;
            this.lnkLastStep.Text = "Last Step";
            this.lnkLastStep.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkLastStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastStep_LinkClicked);
            // 
            // lnkNextStep
            // 
            this.lnkNextStep.AutoSize = true;
            this.lnkNextStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNextStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.Location = new System.Drawing.Point(228, 470);
            this.lnkNextStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkNextStep.Name = "lnkNextStep";
            this.lnkNextStep.Size = new System.Drawing.Size(107, 12);
            this.lnkNextStep.TabIndex = 5;
            this.lnkNextStep.TabStop = true;
            this.lnkNextStep.Text = "Connect ,NextStep";
            this.lnkNextStep.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNextStep_LinkClicked);
            // 
            // netPanel
            // 
            this.netPanel.BackColor = System.Drawing.Color.Transparent;
            this.netPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.netPanel.Location = new System.Drawing.Point(16, 146);
            this.netPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.netPanel.Name = "netPanel";
            this.netPanel.Size = new System.Drawing.Size(320, 238);
            this.netPanel.TabIndex = 6;
            // 
            // lblSecondStep
            // 
            this.lblSecondStep.AutoSize = true;
            this.lblSecondStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.lblSecondStep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSecondStep.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblSecondStep.Enabled = false;
            this.lblSecondStep.ForeColor = System.Drawing.Color.Black;
            this.lblSecondStep.Location = new System.Drawing.Point(24, 80);
            this.lblSecondStep.Margin = new System.Windows.Forms.Padding(2);
            this.lblSecondStep.Name = "lblSecondStep";
            this.lblSecondStep.ReadOnly = true;
            this.lblSecondStep.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblSecondStep.Size = new System.Drawing.Size(269, 62);
            this.lblSecondStep.TabIndex = 7;
            this.lblSecondStep.Text = "Second Steps";
            // 
            // AppleGuidePanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblSecondStep);
            this.Controls.Add(this.netPanel);
            this.Controls.Add(this.lnkNextStep);
            this.Controls.Add(this.lnkLastStep);
            this.Name = "AppleGuidePanel2";
            this.Controls.SetChildIndex(this.lnkLastStep, 0);
            this.Controls.SetChildIndex(this.lnkNextStep, 0);
            this.Controls.SetChildIndex(this.netPanel, 0);
            this.Controls.SetChildIndex(this.lblSecondStep, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lnkLastStep;
        private System.Windows.Forms.LinkLabel lnkNextStep;
        private NetInfoPanel netPanel;
        private RtfLabel lblSecondStep;
    }
}
