namespace Zenvitor.ZenbeVex
{
    partial class CloudScreenFailedForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnYes = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.lblSolutions2 = new System.Windows.Forms.Label();
            this.lblSolutions1 = new System.Windows.Forms.Label();
            this.lblSolutions = new System.Windows.Forms.Label();
            this.lblScreenFailed = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnYes
            // 
            this.btnYes.AutoWidth = false;
            this.btnYes.BackColor = System.Drawing.Color.Transparent;
            this.btnYes.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnYes.CustomFont = false;
            this.btnYes.DownImage = null;
            this.btnYes.Font = new System.Drawing.Font("Arial", 9F);
            this.btnYes.HoverImage = null;
            this.btnYes.HPadding = 30;
            this.btnYes.ImageSize = new System.Drawing.Size(0, 0);
            this.btnYes.Location = new System.Drawing.Point(97, 188);
            this.btnYes.Name = "btnYes";
            this.btnYes.NormalImage = null;
            this.btnYes.Size = new System.Drawing.Size(95, 30);
            this.btnYes.TabIndex = 5;
            this.btnYes.TextStr = "Yes";
            this.btnYes.RegionClick += new System.EventHandler(this.btnYes_RegionClick);
            // 
            // lblSolutions2
            // 
            this.lblSolutions2.AutoSize = true;
            this.lblSolutions2.Location = new System.Drawing.Point(25, 163);
            this.lblSolutions2.Name = "lblSolutions2";
            this.lblSolutions2.Size = new System.Drawing.Size(65, 12);
            this.lblSolutions2.TabIndex = 4;
            this.lblSolutions2.Text = "Solutions2";
            // 
            // lblSolutions1
            // 
            this.lblSolutions1.AutoSize = true;
            this.lblSolutions1.Location = new System.Drawing.Point(25, 122);
            this.lblSolutions1.Name = "lblSolutions1";
            this.lblSolutions1.Size = new System.Drawing.Size(65, 12);
            this.lblSolutions1.TabIndex = 3;
            this.lblSolutions1.Text = "Solutions1";
            // 
            // lblSolutions
            // 
            this.lblSolutions.AutoSize = true;
            this.lblSolutions.Location = new System.Drawing.Point(10, 88);
            this.lblSolutions.Name = "lblSolutions";
            this.lblSolutions.Size = new System.Drawing.Size(59, 12);
            this.lblSolutions.TabIndex = 2;
            this.lblSolutions.Text = "Solutions";
            // 
            // lblScreenFailed
            // 
            this.lblScreenFailed.AutoSize = true;
            this.lblScreenFailed.Location = new System.Drawing.Point(115, 42);
            this.lblScreenFailed.Name = "lblScreenFailed";
            this.lblScreenFailed.Size = new System.Drawing.Size(83, 12);
            this.lblScreenFailed.TabIndex = 1;
            this.lblScreenFailed.Text = "Screen Failed";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(115, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 34);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // CloudScreenFailedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblSolutions2);
            this.Controls.Add(this.lblSolutions1);
            this.Controls.Add(this.lblSolutions);
            this.Controls.Add(this.lblScreenFailed);
            this.Controls.Add(this.pictureBox1);
            this.Name = "CloudScreenFailedForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CloudScreenFailedForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblScreenFailed;
        private System.Windows.Forms.Label lblSolutions;
        private System.Windows.Forms.Label lblSolutions1;
        private System.Windows.Forms.Label lblSolutions2;
        private Controls.RoundButton btnYes;
    }
}
