using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Zenvitor.ZenbeVex.Controls
{
    partial class AppleGuidePanel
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
            this.lblAppleTitle = new System.Windows.Forms.Label();
            this.lblScanCode = new System.Windows.Forms.Label();
            this.picScanCode = new System.Windows.Forms.PictureBox();
            this.lnkScreenMirror = new System.Windows.Forms.LinkLabel();
            this.lnkNextStep = new System.Windows.Forms.LinkLabel();
            this.lblApowserMirror = new System.Windows.Forms.Label();
            this.lblOpenAppStore = new System.Windows.Forms.Label();
            this.picAppStore = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picScanCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAppStore)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAppleTitle
            // 
            this.lblAppleTitle.AutoSize = true;
            this.lblAppleTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAppleTitle.Location = new System.Drawing.Point(24, 80);
            this.lblAppleTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAppleTitle.Name = "lblAppleTitle";
            this.lblAppleTitle.Size = new System.Drawing.Size(65, 12);
            this.lblAppleTitle.TabIndex = 2;
            this.lblAppleTitle.Text = "First Step";
            // 
            // lblScanCode
            // 
            this.lblScanCode.AutoSize = true;
            this.lblScanCode.Location = new System.Drawing.Point(99, 106);
            this.lblScanCode.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblScanCode.Name = "lblScanCode";
            this.lblScanCode.Size = new System.Drawing.Size(113, 12);
            this.lblScanCode.TabIndex = 3;
            this.lblScanCode.Text = "Scan Code DownLoad";
            // 
            // picScanCode
            // 
            this.picScanCode.Location = new System.Drawing.Point(70, 137);
            this.picScanCode.Margin = new System.Windows.Forms.Padding(2);
            this.picScanCode.Name = "picScanCode";
            this.picScanCode.Size = new System.Drawing.Size(190, 176);
            this.picScanCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picScanCode.TabIndex = 4;
            this.picScanCode.TabStop = false;
            // 
            // lnkScreenMirror
            // 
            this.lnkScreenMirror.AutoSize = true;
            this.lnkScreenMirror.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkScreenMirror.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkScreenMirror.Location = new System.Drawing.Point(17, 462);
            this.lnkScreenMirror.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkScreenMirror.Name = "lnkScreenMirror";
            this.lnkScreenMirror.Size = new System.Drawing.Size(107, 12);
            this.lnkScreenMirror.TabIndex = 5;
            this.lnkScreenMirror.TabStop = true;
            this.lnkScreenMirror.Text = "Apple Mirror Mode";
            this.lnkScreenMirror.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkScreenMirror.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkScreenMirror_LinkClicked);
            // 
            // lnkNextStep
            // 
            this.lnkNextStep.AutoSize = true;
            this.lnkNextStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNextStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.Location = new System.Drawing.Point(256, 466);
            this.lnkNextStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkNextStep.Name = "lnkNextStep";
            this.lnkNextStep.Size = new System.Drawing.Size(107, 12);
            this.lnkNextStep.TabIndex = 6;
            this.lnkNextStep.TabStop = true;
            this.lnkNextStep.Text = "Install Next Step";
            this.lnkNextStep.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNextStep_LinkClicked);
            // 
            // lblApowserMirror
            // 
            this.lblApowserMirror.AutoSize = true;
            this.lblApowserMirror.Location = new System.Drawing.Point(106, 342);
            this.lblApowserMirror.Name = "lblApowserMirror";
            this.lblApowserMirror.Size = new System.Drawing.Size(113, 12);
            this.lblApowserMirror.TabIndex = 7;
            this.lblApowserMirror.Text = "Down ApowserMirror";
            // 
            // lblOpenAppStore
            // 
            this.lblOpenAppStore.AutoSize = true;
            this.lblOpenAppStore.Location = new System.Drawing.Point(121, 316);
            this.lblOpenAppStore.Name = "lblOpenAppStore";
            this.lblOpenAppStore.Size = new System.Drawing.Size(83, 12);
            this.lblOpenAppStore.TabIndex = 8;
            this.lblOpenAppStore.Text = "Open AppStore";
            // 
            // picAppStore
            // 
            this.picAppStore.Location = new System.Drawing.Point(72, 178);
            this.picAppStore.Margin = new System.Windows.Forms.Padding(2);
            this.picAppStore.Name = "picAppStore";
            this.picAppStore.Size = new System.Drawing.Size(147, 100);
            this.picAppStore.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAppStore.TabIndex = 9;
            this.picAppStore.TabStop = false;
            // 
            // AppleGuidePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.picAppStore);
            this.Controls.Add(this.lblOpenAppStore);
            this.Controls.Add(this.lblApowserMirror);
            this.Controls.Add(this.lnkNextStep);
            this.Controls.Add(this.lnkScreenMirror);
            this.Controls.Add(this.picScanCode);
            this.Controls.Add(this.lblScanCode);
            this.Controls.Add(this.lblAppleTitle);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "AppleGuidePanel";
            this.Controls.SetChildIndex(this.lblAppleTitle, 0);
            this.Controls.SetChildIndex(this.lblScanCode, 0);
            this.Controls.SetChildIndex(this.picScanCode, 0);
            this.Controls.SetChildIndex(this.lnkScreenMirror, 0);
            this.Controls.SetChildIndex(this.lnkNextStep, 0);
            this.Controls.SetChildIndex(this.lblApowserMirror, 0);
            this.Controls.SetChildIndex(this.lblOpenAppStore, 0);
            this.Controls.SetChildIndex(this.picAppStore, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picScanCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAppStore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblAppleTitle;
        private System.Windows.Forms.Label lblScanCode;
        private System.Windows.Forms.PictureBox picScanCode;
        private System.Windows.Forms.LinkLabel lnkScreenMirror;
        private System.Windows.Forms.LinkLabel lnkNextStep;
        private System.Windows.Forms.Label lblApowserMirror;
        private System.Windows.Forms.Label lblOpenAppStore;
        private System.Windows.Forms.PictureBox picAppStore;
    }
}
