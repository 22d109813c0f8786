using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    partial class AndroidGuidePanel2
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
            this.lnkLast = new System.Windows.Forms.LinkLabel();
            this.lnkNext = new System.Windows.Forms.LinkLabel();
            this.netPanel = new Zenvitor.ZenbeVex.Controls.NetInfoPanel();
            this.lblSecondStep = new Zenvitor.ZenbeVex.Controls.RtfLabel();
            this.SuspendLayout();
            // 
            // lnkLast
            // 
            this.lnkLast.AutoSize = true;
            this.lnkLast.DisabledLinkColor = System.Drawing.Color.Blue;
            this.lnkLast.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLast.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lnkLast.Location = new System.Drawing.Point(15, 463);
            this.lnkLast.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkLast.Name = "lnkLast";
            this.lnkLast.Size = new System.Drawing.Size(59, 12);
            this.lnkLast.TabIndex = 3;
            this.lnkLast.TabStop = true;
            this.lnkLast.Text = "Last Step";
            this.lnkLast.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLast_LinkClicked);
            // 
            // lnkNext
            // 
            this.lnkNext.AutoSize = true;
            this.lnkNext.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNext.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNext.Location = new System.Drawing.Point(220, 463);
            this.lnkNext.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkNext.Name = "lnkNext";
            this.lnkNext.Size = new System.Drawing.Size(107, 12);
            this.lnkNext.TabIndex = 4;
            this.lnkNext.TabStop = true;
            this.lnkNext.Text = "Connect ,NextStep";
            this.lnkNext.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNext_LinkClicked);
            // 
            // netPanel
            // 
            this.netPanel.BackColor = System.Drawing.Color.Transparent;
            this.netPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.netPanel.Location = new System.Drawing.Point(15, 161);
            this.netPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.netPanel.Name = "netPanel";
            this.netPanel.Size = new System.Drawing.Size(320, 238);
            this.netPanel.TabIndex = 5;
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
            this.lblSecondStep.TabIndex = 6;
            this.lblSecondStep.Text = "Second Steps";
            // 
            // AndroidGuidePanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblSecondStep);
            this.Controls.Add(this.netPanel);
            this.Controls.Add(this.lnkNext);
            this.Controls.Add(this.lnkLast);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "AndroidGuidePanel2";
            this.Controls.SetChildIndex(this.lnkLast, 0);
            this.Controls.SetChildIndex(this.lnkNext, 0);
            this.Controls.SetChildIndex(this.netPanel, 0);
            this.Controls.SetChildIndex(this.lblSecondStep, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel lnkLast;
        private System.Windows.Forms.LinkLabel lnkNext;
        private NetInfoPanel netPanel;
        private RtfLabel lblSecondStep;
    }
}
