namespace Zenvitor.ZenbeVex.Controls
{
    partial class QuickScreenCtrl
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
            this.lblLookTutorial = new System.Windows.Forms.Label();
            this.lnkNotFoundPC = new System.Windows.Forms.LinkLabel();
            this.picAndroid = new System.Windows.Forms.PictureBox();
            this.picApple = new System.Windows.Forms.PictureBox();
            this.picTv = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picAndroid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picApple)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTv)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLookTutorial
            // 
            this.lblLookTutorial.AutoSize = true;
            this.lblLookTutorial.Location = new System.Drawing.Point(64, 25);
            this.lblLookTutorial.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLookTutorial.Name = "lblLookTutorial";
            this.lblLookTutorial.Size = new System.Drawing.Size(167, 15);
            this.lblLookTutorial.TabIndex = 0;
            this.lblLookTutorial.Text = "Look Detail Tutorial";
            this.lblLookTutorial.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lnkNotFoundPC
            // 
            this.lnkNotFoundPC.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkNotFoundPC.AutoSize = true;
            this.lnkNotFoundPC.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lnkNotFoundPC.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lnkNotFoundPC.Location = new System.Drawing.Point(46, 156);
            this.lnkNotFoundPC.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkNotFoundPC.Name = "lnkNotFoundPC";
            this.lnkNotFoundPC.Size = new System.Drawing.Size(255, 15);
            this.lnkNotFoundPC.TabIndex = 5;
            this.lnkNotFoundPC.TabStop = true;
            this.lnkNotFoundPC.Text = "Unable to find computer signal ";
            this.lnkNotFoundPC.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNotFoundPC.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNotFoundPC_LinkClicked);
            // 
            // picAndroid
            // 
            this.picAndroid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picAndroid.Location = new System.Drawing.Point(19, 75);
            this.picAndroid.Margin = new System.Windows.Forms.Padding(0);
            this.picAndroid.Name = "picAndroid";
            this.picAndroid.Size = new System.Drawing.Size(126, 120);
            this.picAndroid.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picAndroid.TabIndex = 6;
            this.picAndroid.TabStop = false;
            this.picAndroid.Click += new System.EventHandler(this.picAndroid_Click);
            this.picAndroid.Paint += new System.Windows.Forms.PaintEventHandler(this.picAndroid_Paint);
            this.picAndroid.MouseLeave += new System.EventHandler(this.picAndroid_MouseLeave);
            this.picAndroid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picAndroid_MouseMove);
            // 
            // picApple
            // 
            this.picApple.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picApple.Location = new System.Drawing.Point(98, 75);
            this.picApple.Margin = new System.Windows.Forms.Padding(0);
            this.picApple.Name = "picApple";
            this.picApple.Size = new System.Drawing.Size(126, 120);
            this.picApple.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picApple.TabIndex = 7;
            this.picApple.TabStop = false;
            this.picApple.Click += new System.EventHandler(this.picApple_Click);
            this.picApple.Paint += new System.Windows.Forms.PaintEventHandler(this.picApple_Paint);
            this.picApple.MouseLeave += new System.EventHandler(this.picApple_MouseLeave);
            this.picApple.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picApple_MouseMove);
            // 
            // picTv
            // 
            this.picTv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picTv.Location = new System.Drawing.Point(181, 75);
            this.picTv.Margin = new System.Windows.Forms.Padding(0);
            this.picTv.Name = "picTv";
            this.picTv.Size = new System.Drawing.Size(126, 120);
            this.picTv.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picTv.TabIndex = 8;
            this.picTv.TabStop = false;
            this.picTv.Click += new System.EventHandler(this.picTv_Click);
            this.picTv.Paint += new System.Windows.Forms.PaintEventHandler(this.picTv_Paint);
            this.picTv.MouseLeave += new System.EventHandler(this.picTv_MouseLeave);
            this.picTv.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picTv_MouseMove);
            // 
            // QuickScreenCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.picTv);
            this.Controls.Add(this.picApple);
            this.Controls.Add(this.picAndroid);
            this.Controls.Add(this.lnkNotFoundPC);
            this.Controls.Add(this.lblLookTutorial);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "QuickScreenCtrl";
            this.Size = new System.Drawing.Size(289, 236);
            ((System.ComponentModel.ISupportInitialize)(this.picAndroid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picApple)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblLookTutorial;
        private System.Windows.Forms.LinkLabel lnkNotFoundPC;
        private System.Windows.Forms.PictureBox picAndroid;
        private System.Windows.Forms.PictureBox picApple;
        private System.Windows.Forms.PictureBox picTv;
    }
}
