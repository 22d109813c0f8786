using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    partial class ScanCodeCtrl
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picScanCode = new System.Windows.Forms.PictureBox();
            this.lblSCode = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picScanCode)).BeginInit();
            this.SuspendLayout();
            // 
            // picScanCode
            // 
            this.picScanCode.Location = new System.Drawing.Point(20, 60);
            this.picScanCode.Name = "picScanCode";
            this.picScanCode.Size = new System.Drawing.Size(170, 170);
            this.picScanCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picScanCode.TabIndex = 1;
            this.picScanCode.TabStop = false;
            // 
            // lblSCode
            // 
            this.lblSCode.AutoSize = true;
            this.lblSCode.Location = new System.Drawing.Point(71, 20);
            this.lblSCode.Name = "lblSCode";
            this.lblSCode.Size = new System.Drawing.Size(59, 12);
            this.lblSCode.TabIndex = 0;
            this.lblSCode.Text = "Scan Code";
            this.lblSCode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ScanCodeCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.picScanCode);
            this.Controls.Add(this.lblSCode);
            this.Name = "ScanCodeCtrl";
            this.Size = new System.Drawing.Size(262, 297);
            ((System.ComponentModel.ISupportInitialize)(this.picScanCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ScanCodeCtrl));
        private System.Windows.Forms.Label lblSCode;
        private System.Windows.Forms.PictureBox picScanCode;
    }
}
