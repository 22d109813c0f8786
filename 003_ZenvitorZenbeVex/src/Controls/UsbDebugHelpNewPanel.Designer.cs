using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace Zenvitor.ZenbeVex.Controls
{
    partial class UsbDebugHelpNewPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblBrands;
        private System.Windows.Forms.Label lblWays;
        private System.Windows.Forms.ComboBox cboBrands;
        private System.Windows.Forms.Panel pnlWays;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlTopRight;
        private System.Windows.Forms.Panel pnlTopLeft;
        private System.Windows.Forms.Label lblSubTip;
        private System.Windows.Forms.Label lblMainTip;
        private System.Windows.Forms.PictureBox picTip;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblBrands = new System.Windows.Forms.Label();
            this.lblWays = new System.Windows.Forms.Label();
            this.cboBrands = new System.Windows.Forms.ComboBox();
            this.pnlWays = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.picTip = new System.Windows.Forms.PictureBox();
            this.lblSubTip = new System.Windows.Forms.Label();
            this.lblMainTip = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopRight = new System.Windows.Forms.Panel();
            this.pnlTopLeft = new System.Windows.Forms.Panel();
            this.pnlWays.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(50, 36);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(227, 12);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "Enable USB debuging mode on the phone";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblBrands
            // 
            this.lblBrands.AutoSize = true;
            this.lblBrands.Location = new System.Drawing.Point(95, 96);
            this.lblBrands.Name = "lblBrands";
            this.lblBrands.Size = new System.Drawing.Size(41, 12);
            this.lblBrands.TabIndex = 5;
            this.lblBrands.Text = "Brands";
            // 
            // lblWays
            // 
            this.lblWays.AutoSize = true;
            this.lblWays.Location = new System.Drawing.Point(38, 176);
            this.lblWays.Name = "lblWays";
            this.lblWays.Size = new System.Drawing.Size(29, 12);
            this.lblWays.TabIndex = 6;
            this.lblWays.Text = "Ways";
            // 
            // cboBrands
            // 
            this.cboBrands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBrands.FormattingEnabled = true;
            this.cboBrands.Location = new System.Drawing.Point(147, 93);
            this.cboBrands.Name = "cboBrands";
            this.cboBrands.Size = new System.Drawing.Size(100, 20);
            this.cboBrands.TabIndex = 66;
            // 
            // pnlWays
            // 
            this.pnlWays.BackColor = System.Drawing.Color.Transparent;
            this.pnlWays.Controls.Add(this.pnlBottom);
            this.pnlWays.Controls.Add(this.pnlTop);
            this.pnlWays.Location = new System.Drawing.Point(38, 210);
            this.pnlWays.Name = "pnlWays";
            this.pnlWays.Size = new System.Drawing.Size(217, 160);
            this.pnlWays.TabIndex = 67;
            this.pnlWays.SizeChanged += new System.EventHandler(this.pnlWays_SizeChanged);
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.picTip);
            this.pnlBottom.Controls.Add(this.lblSubTip);
            this.pnlBottom.Controls.Add(this.lblMainTip);
            this.pnlBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.Location = new System.Drawing.Point(0, 56);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(217, 104);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.SizeChanged += new System.EventHandler(this.pnlBottom_SizeChanged);
            // 
            // picTip
            // 
            this.picTip.Location = new System.Drawing.Point(193, 25);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(21, 21);
            this.picTip.TabIndex = 9;
            this.picTip.TabStop = false;
            // 
            // lblSubTip
            // 
            this.lblSubTip.AutoSize = true;
            this.lblSubTip.Location = new System.Drawing.Point(12, 34);
            this.lblSubTip.Name = "lblSubTip";
            this.lblSubTip.Size = new System.Drawing.Size(47, 12);
            this.lblSubTip.TabIndex = 8;
            this.lblSubTip.Text = "Sub tip";
            // 
            // lblMainTip
            // 
            this.lblMainTip.AutoSize = true;
            this.lblMainTip.Location = new System.Drawing.Point(12, 12);
            this.lblMainTip.Name = "lblMainTip";
            this.lblMainTip.Size = new System.Drawing.Size(53, 12);
            this.lblMainTip.TabIndex = 7;
            this.lblMainTip.Text = "Main tip";
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.Controls.Add(this.pnlTopRight);
            this.pnlTop.Controls.Add(this.pnlTopLeft);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(217, 56);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlTopRight
            // 
            this.pnlTopRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopRight.Location = new System.Drawing.Point(96, 0);
            this.pnlTopRight.Name = "pnlTopRight";
            this.pnlTopRight.Size = new System.Drawing.Size(121, 56);
            this.pnlTopRight.TabIndex = 3;
            this.pnlTopRight.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopRight_Paint);
            // 
            // pnlTopLeft
            // 
            this.pnlTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlTopLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTopLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlTopLeft.Name = "pnlTopLeft";
            this.pnlTopLeft.Size = new System.Drawing.Size(96, 56);
            this.pnlTopLeft.TabIndex = 2;
            this.pnlTopLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTopLeft_Paint);
            // 
            // UsbDebugHelpNewPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlWays);
            this.Controls.Add(this.cboBrands);
            this.Controls.Add(this.lblWays);
            this.Controls.Add(this.lblBrands);
            this.Controls.Add(this.lblTitle);
            this.Name = "UsbDebugHelpNewPanel";
            this.Size = new System.Drawing.Size(300, 460);
            this.pnlWays.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
