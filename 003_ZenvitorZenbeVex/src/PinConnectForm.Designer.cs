namespace Zenvitor.ZenbeVex
{
    partial class PinConnectForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnConnect = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.txtPin = new System.Windows.Forms.TextBox();
            this.lblTip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnConnect
            // 
            this.btnConnect.AutoWidth = false;
            this.btnConnect.BackColor = System.Drawing.Color.Transparent;
            this.btnConnect.CustomFont = false;
            this.btnConnect.DownImage = null;
            this.btnConnect.Enabled = false;
            this.btnConnect.Font = new System.Drawing.Font("Arial", 10.5F);
            this.btnConnect.HoverImage = null;
            this.btnConnect.HPadding = 30;
            this.btnConnect.ImageSize = new System.Drawing.Size(0, 0);
            this.btnConnect.Location = new System.Drawing.Point(70, 212);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.NormalImage = null;
            this.btnConnect.Size = new System.Drawing.Size(120, 32);
            this.btnConnect.TabIndex = 8;
            this.btnConnect.TextStr = "Connect";
            this.btnConnect.RegionClick += new System.EventHandler(this.btnConnect_RegionClick);
            // 
            // txtPin
            // 
            this.txtPin.Location = new System.Drawing.Point(40, 100);
            this.txtPin.Name = "txtPin";
            this.txtPin.Size = new System.Drawing.Size(180, 21);
            this.txtPin.TabIndex = 9;
            this.txtPin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPin.TextChanged += new System.EventHandler(this.txtPin_TextChanged);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new System.Drawing.Point(51, 50);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(155, 12);
            this.lblTip.TabIndex = 10;
            this.lblTip.Text = "Please input the pin code";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PinConnectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(260, 300);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.txtPin);
            this.Controls.Add(this.btnConnect);
            this.Name = "PinConnectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Zenvitor.ZenbeVex.Controls.RoundButton btnConnect;
        private System.Windows.Forms.TextBox txtPin;
        private System.Windows.Forms.Label lblTip;
    }
}
