namespace Zenvitor.ZenbeVex.Controls
{
    partial class ConnectControlPanel
    {
        private System.ComponentModel.IContainer components = null;
        private UsbConnectCtrl usbConnectCtrl;
        private System.Windows.Forms.Timer animateTimer;
        private WifiLANConnectCtrl wifiLANCtrl;
        private WifiCloudConnectCtrl wifiCloudCtrl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.usbConnectCtrl = new UsbConnectCtrl();
            this.animateTimer = new System.Windows.Forms.Timer(this.components);
            this.wifiLANCtrl = new WifiLANConnectCtrl();
            this.wifiCloudCtrl = new WifiCloudConnectCtrl();
            this.SuspendLayout();
            // 
            // usbConnectCtrl
            // 
            this.usbConnectCtrl.BackColor = System.Drawing.Color.White;
            this.usbConnectCtrl.Location = new System.Drawing.Point(39, 40);
            this.usbConnectCtrl.Margin = new System.Windows.Forms.Padding(2);
            this.usbConnectCtrl.Name = "usbConnectCtrl";
            this.usbConnectCtrl.ShowingIndex = UsbConnectCtrl.SubIndex.None;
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
            this.wifiLANCtrl.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66);
            this.wifiLANCtrl.Location = new System.Drawing.Point(4, 182);
            this.wifiLANCtrl.Margin = new System.Windows.Forms.Padding(4);
            this.wifiLANCtrl.Name = "wifiLANCtrl";
            this.wifiLANCtrl.Size = new System.Drawing.Size(355, 378);
            this.wifiLANCtrl.TabIndex = 1;
            this.wifiLANCtrl.CloudConnectEventHandle += new System.EventHandler(this.wifiLANCtrl_CloudConnectEventHandle);
            // 
            // wifiCloudCtrl
            // 
            this.wifiCloudCtrl.BackColor = System.Drawing.Color.White;
            this.wifiCloudCtrl.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.wifiCloudCtrl.Location = new System.Drawing.Point(91, 182);
            this.wifiCloudCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.wifiCloudCtrl.Name = "wifiCloudCtrl";
            this.wifiCloudCtrl.Size = new System.Drawing.Size(355, 422);
            this.wifiCloudCtrl.TabIndex = 2;
            this.wifiCloudCtrl.LANConnectEventHandle += new System.EventHandler(this.wifiCloudCtrl_LANConnectEventHandle);
            // 
            // ConnectControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.wifiCloudCtrl);
            this.Controls.Add(this.wifiLANCtrl);
            this.Controls.Add(this.usbConnectCtrl);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConnectControlPanel";
            this.Size = new System.Drawing.Size(450, 625);
            this.Controls.SetChildIndex(this.usbConnectCtrl, 0);
            this.Controls.SetChildIndex(this.wifiLANCtrl, 0);
            this.Controls.SetChildIndex(this.wifiCloudCtrl, 0);
            this.ResumeLayout(false);
        }
    }
}
