using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    partial class ScreenCodeCtrl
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
            this.lblScreenCode = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.TextBox();
            this.lblScreenOthersDevice = new System.Windows.Forms.Label();
            this.lblInputCode = new System.Windows.Forms.Label();
            this.btnScreenTip = new ImageButton();
            this.roundScreenCtrl = new Zenvitor.ZenbeVex.Controls.RoundScreenCtrl();
            this.pictRefresh = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictRefresh)).BeginInit();
            this.SuspendLayout();
            // 
            // lblScreenCode
            // 
            this.lblScreenCode.AutoSize = true;
            this.lblScreenCode.Location = new System.Drawing.Point(79, 25);
            this.lblScreenCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblScreenCode.Name = "lblScreenCode";
            this.lblScreenCode.Size = new System.Drawing.Size(95, 15);
            this.lblScreenCode.TabIndex = 0;
            this.lblScreenCode.Text = "Screen Code";
            // 
            // lblCode
            // 
            this.lblCode.BackColor = System.Drawing.Color.White;
            this.lblCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(150)))), ((int)(((byte)(0)))));
            this.lblCode.Location = new System.Drawing.Point(95, 44);
            this.lblCode.Margin = new System.Windows.Forms.Padding(4);
            this.lblCode.Name = "lblCode";
            this.lblCode.ReadOnly = true;
            this.lblCode.Size = new System.Drawing.Size(106, 18);
            this.lblCode.TabIndex = 1;
            this.lblCode.Text = "Code";
            this.lblCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.lblCode.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblCode_MouseDoubleClick);
            this.lblCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblCode_MouseDown);
            this.lblCode.MouseEnter += new System.EventHandler(this.lblCode_MouseEnter);
            // 
            // lblScreenOthersDevice
            // 
            this.lblScreenOthersDevice.AutoSize = true;
            this.lblScreenOthersDevice.Location = new System.Drawing.Point(56, 95);
            this.lblScreenOthersDevice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblScreenOthersDevice.Name = "lblScreenOthersDevice";
            this.lblScreenOthersDevice.Size = new System.Drawing.Size(167, 15);
            this.lblScreenOthersDevice.TabIndex = 2;
            this.lblScreenOthersDevice.Text = "Screen Others Device";
            // 
            // lblInputCode
            // 
            this.lblInputCode.AutoSize = true;
            this.lblInputCode.Location = new System.Drawing.Point(81, 188);
            this.lblInputCode.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblInputCode.Name = "lblInputCode";
            this.lblInputCode.Size = new System.Drawing.Size(135, 15);
            this.lblInputCode.TabIndex = 7;
            this.lblInputCode.Text = "Input Right Code";
            // 
            // btnScreenTip
            // 
            this.btnScreenTip.ImageDown = null;
            this.btnScreenTip.ImageHover = null;
            this.btnScreenTip.ImageNormal = null;
            this.btnScreenTip.ImageSize = new System.Drawing.Size(30, 30);
            this.btnScreenTip.Location = new System.Drawing.Point(172, 16);
            this.btnScreenTip.Margin = new System.Windows.Forms.Padding(5);
            this.btnScreenTip.Name = "btnScreenTip";
            this.btnScreenTip.Size = new System.Drawing.Size(30, 30);
            this.btnScreenTip.TabIndex = 8;
            this.btnScreenTip.Move += new System.EventHandler(this.btnScreenTip_Move);
            // 
            // roundScreenCtrl
            // 
            this.roundScreenCtrl.BackColor = System.Drawing.Color.Transparent;
            this.roundScreenCtrl.ButtonEnable = false;
            this.roundScreenCtrl.ButtonLoading = false;
            this.roundScreenCtrl.HoverEditBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.roundScreenCtrl.Image = null;
            this.roundScreenCtrl.Location = new System.Drawing.Point(28, 144);
            this.roundScreenCtrl.Margin = new System.Windows.Forms.Padding(5);
            this.roundScreenCtrl.Name = "roundScreenCtrl";
            this.roundScreenCtrl.NormalButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.roundScreenCtrl.NormalEditBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(196)))), ((int)(((byte)(196)))));
            this.roundScreenCtrl.SearchText = "#InputTargetCodekey";
            this.roundScreenCtrl.Size = new System.Drawing.Size(234, 44);
            this.roundScreenCtrl.TabIndex = 6;
            this.roundScreenCtrl.RegionClick += new System.EventHandler(this.roundScreenCtrl_RegionClick);
            // 
            // pictRefresh
            // 
            this.pictRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictRefresh.Location = new System.Drawing.Point(209, 42);
            this.pictRefresh.Name = "pictRefresh";
            this.pictRefresh.Size = new System.Drawing.Size(24, 24);
            this.pictRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictRefresh.TabIndex = 9;
            this.pictRefresh.TabStop = false;
            this.pictRefresh.Visible = false;
            this.pictRefresh.Click += new System.EventHandler(this.pictRefresh_Click);
            // 
            // ScreenCodeCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pictRefresh);
            this.Controls.Add(this.btnScreenTip);
            this.Controls.Add(this.lblInputCode);
            this.Controls.Add(this.roundScreenCtrl);
            this.Controls.Add(this.lblScreenOthersDevice);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblScreenCode);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ScreenCodeCtrl";
            this.Size = new System.Drawing.Size(276, 236);
            ((System.ComponentModel.ISupportInitialize)(this.pictRefresh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(ScreenCodeCtrl));
        private System.Windows.Forms.Label lblScreenCode;
        private System.Windows.Forms.TextBox lblCode;
        private System.Windows.Forms.Label lblScreenOthersDevice;
        private Zenvitor.ZenbeVex.Controls.RoundScreenCtrl roundScreenCtrl;
        private System.Windows.Forms.Label lblInputCode;
        private ImageButton btnScreenTip;
        private PictureBox pictRefresh;
    }
}
