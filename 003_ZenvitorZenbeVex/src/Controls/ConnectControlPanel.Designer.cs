using System;

namespace Zenvitor.ZenbeVex.Controls
{
    partial class ConnectControlPanel
    {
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
            this.components = new System.ComponentModel.Container();
            this.usbConnectCtrl = new Zenvitor.ZenbeVex.Controls.UsbConnectCtrl();
            this.animateTimer = new System.Windows.Forms.Timer(this.components);
            this.wifiLANCtrl = new Zenvitor.ZenbeVex.Controls.WifiLANConnectCtrl();
            this.SuspendLayout();
            // 
            // usbConnectCtrl
            // 
            this.usbConnectCtrl.BackColor = System.Drawing.Color.White;
            this.usbConnectCtrl.Location = new System.Drawing.Point(39, 40);
            this.usbConnectCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.usbConnectCtrl.Name = "usbConnectCtrl";
            this.usbConnectCtrl.ShowingIndex = Zenvitor.ZenbeVex.Controls.UsbConnectCtrl.SubIndex.None;
            this.usbConnectCtrl.Size = new System.Drawing.Size(305, 231);
            this.usbConnectCtrl.TabIndex = 0;
            // 
            // animateTimer
            // 
            this.animateTimer.Interval = 10;
            this.animateTimer.Tick += new System.EventHandler(this.animateTimer_Tick);
            // 
            // wifiLANCtrl
            // 
            this.wifiLANCtrl.BackColor = System.Drawing.Color.White;
            this.wifiLANCtrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.wifiLANCtrl.Location = new System.Drawing.Point(4, 182);
            this.wifiLANCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.wifiLANCtrl.Name = "wifiLANCtrl";
            this.wifiLANCtrl.Size = new System.Drawing.Size(355, 378);
            this.wifiLANCtrl.TabIndex = 1;
            this.wifiLANCtrl.CloudConnectEventHandle += new System.EventHandler(this.wifiLANCtrl_CloudConnectEventHandle);
            // 
            // ConnectControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.wifiLANCtrl);
            this.Controls.Add(this.usbConnectCtrl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConnectControlPanel";
            this.Size = new System.Drawing.Size(450, 625);
            this.Controls.SetChildIndex(this.usbConnectCtrl, 0);
            this.Controls.SetChildIndex(this.wifiLANCtrl, 0);
            this.ResumeLayout(false);

        }

        #endregion

        #region My Controls
        private UsbConnectCtrl usbConnectCtrl;
        private System.Windows.Forms.Timer animateTimer;
        private WifiLANConnectCtrl wifiLANCtrl;
        #endregion
        private System.ComponentModel.IContainer components;
    }
}
