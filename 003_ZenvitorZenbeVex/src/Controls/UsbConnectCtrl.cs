/*
 * Switches between two docked panels: a device list filled from MirrorControl.Devices, and a
 * reconnect prompt whose Retry button asks the owning MirrorContentForm to start device control
 * again. ShowingIndex alone decides which panel is visible, and ShowPage, OnVisibleChanged and
 * OnDevicesChanged all set the page through it. RefreshDevices rebuilds the list when the control
 * becomes visible, when the device list changes or when the list's refresh is clicked.
 * UpdateLayout re-centres the children of both panels after any change in text, content or size.
 * The control stores itself in the form's UsbConnectCtrl property so the form can reach it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The USB tab of the connect page. Devices lists the phones the mirror service found (a click,
    /// or a new phone while the list shows, starts control); Reconnect asks to allow USB debugging
    /// on a phone that refused or went away, and tries again.
    /// </summary>
    public class UsbConnectCtrl : UserControlEx
    {
        public enum SubIndex
        {
            None,
            Devices,
            Reconnect
        }

        /// <summary>
        /// Starts as None, which hides both panels; ShowPage and OnVisibleChanged move it to
        /// Devices the first time.
        /// </summary>
        private SubIndex showingIndex;

        private Panel pnlDevices;
        private PictureBox picUsb;
        private Label lblConnectTip;
        private DeviceListCtrl deviceList;
        private LinkLabel lnkUsbDebugHelp;

        private Panel pnlReconnect;
        private PictureBox picPort;
        private Label lblReconnectTip;
        private RoundButton btnRetry;
        private LinkLabel lnkReconnectHelp;

        public UsbConnectCtrl()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        [DefaultValue(SubIndex.None)]
        public SubIndex ShowingIndex
        {
            get { return showingIndex; }
            set
            {
                showingIndex = value;
                pnlDevices.Visible = showingIndex == SubIndex.Devices;
                pnlReconnect.Visible = showingIndex == SubIndex.Reconnect;
            }
        }

        /// <summary>
        /// 0 shows the device list, 1 the reconnect page; -1 keeps the page (the list at first).
        /// </summary>
        public void ShowPage(int subIndex)
        {
            // Only the content form's ShowPanel leads here, so the form is the owner.
            RegisterWithContentForm();

            // Any value other than 0 or 1 keeps the current page, except that a control still on
            // None falls back to the device list.
            if (subIndex == 0)
            {
                ShowingIndex = SubIndex.Devices;
            }
            else if (subIndex == 1)
            {
                ShowingIndex = SubIndex.Reconnect;
            }
            else if (showingIndex == SubIndex.None)
            {
                ShowingIndex = SubIndex.Devices;
            }
        }

        public void UpdateLanguage()
        {
            lblConnectTip.Text = LangEx.Get("UsbConnectTip");
            lnkUsbDebugHelp.Text = LangEx.Get("EnableUSBDebuging");
            lblReconnectTip.Text = LangEx.Get("UsbReconnectTip");
            btnRetry.TextStr = LangEx.Get("Retry");
            lnkReconnectHelp.Text = LangEx.Get("CheckDetails");
            deviceList.UpdateLanguage();
            // Text lengths change with the language, so the auto-sized labels and links must be
            // re-centred.
            UpdateLayout();
        }

        /// <summary>
        /// Called by the content form when the mirror service's device list changed.
        /// </summary>
        public void OnDevicesChanged()
        {
            RefreshDevices();

            // Only a visible device list starts control on its own. When the reconnect page shows
            // or the control is hidden, the list is only rebuilt.
            if (Visible && showingIndex == SubIndex.Devices)
            {
                deviceList.ConnectFirstDevice();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                UpdateLanguage();
            }
            // Subscribed after the first UpdateLanguage has laid out the children, so every later
            // resize re-centres them.
            SizeChanged += (a, d) => UpdateLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                // Registration happens here only when the parent ContentPanel reports that the
                // content form showed it.
                if ((Parent as ContentPanel)?.ShownByContentForm == true)
                {
                    RegisterWithContentForm();
                }
                if (showingIndex == SubIndex.None)
                {
                    ShowingIndex = SubIndex.Devices;
                }
                RefreshDevices();
            }
        }

        private void RegisterWithContentForm()
        {
            var form = FindForm() as MirrorContentForm;
            if (form != null)
            {
                form.UsbConnectCtrl = this;
            }
        }

        private void RefreshDevices()
        {
            var devices = MirrorControl.Devices;
            // The list is cleared and rebuilt in full, so a device that left the service's list
            // also leaves this one.
            deviceList.RemoveAllItems();
            foreach (var device in devices)
            {
                deviceList.AddDeviceItem(device);
            }
            // Searching is true only when the service reports no devices; the layout is redone
            // because the list's content changed.
            deviceList.Searching = devices.Count == 0;
            UpdateLayout();
        }

        private void ShowUsbDebuggingHelp()
        {
            (FindForm() as MirrorContentForm)?.ShowPanel(MirrorContentForm.PanelIndex.UsbDebuggingHelp);
        }

        private void LoadVisualStyles()
        {
            lblConnectTip.Font = lblReconnectTip.Font = Fonts.Font14;
            lnkUsbDebugHelp.Font = lnkReconnectHelp.Font = Fonts.Font12;
            btnRetry.Font = Fonts.Font14;
            picUsb.Image = ResMgr.Table.USBConnect;
            picPort.Image = ResMgr.Table.UsbPort;
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            int spacing = DpiHelper.GetScaledValue(16, ScaleXY.Y);
            // A height of 0 in MaximumSize leaves the height free, so the auto-sized labels wrap
            // at this width and grow downward. For a 360-wide control and a scaled margin of 40,
            // the text wraps at 320, and the device list, which is just as wide, sits at x 20.
            var maxText = new Size(Width - DpiHelper.GetScaledValue(40, ScaleXY.X), 0);

            // Both panels are laid out on every call, whichever is visible, so changing
            // ShowingIndex needs no new layout. Each child is centred horizontally and placed
            // below the one before it.
            picUsb.Location = new Point((Width - picUsb.Width) / 2, spacing);
            lblConnectTip.MaximumSize = maxText;
            lblConnectTip.Location = new Point((Width - lblConnectTip.Width) / 2, picUsb.Bottom + spacing);
            deviceList.Width = Width - DpiHelper.GetScaledValue(40, ScaleXY.X);
            deviceList.Location = new Point((Width - deviceList.Width) / 2, lblConnectTip.Bottom + spacing);
            lnkUsbDebugHelp.Location = new Point((Width - lnkUsbDebugHelp.Width) / 2, deviceList.Bottom + spacing);

            picPort.Location = new Point((Width - picPort.Width) / 2, spacing * 2);
            lblReconnectTip.MaximumSize = maxText;
            lblReconnectTip.Location = new Point((Width - lblReconnectTip.Width) / 2, picPort.Bottom + spacing * 2);
            btnRetry.UpdateWidth(DpiHelper.GetScaledValue(120, ScaleXY.X));
            btnRetry.Location = new Point((Width - btnRetry.Width) / 2, lblReconnectTip.Bottom + spacing * 2);
            lnkReconnectHelp.Location = new Point((Width - lnkReconnectHelp.Width) / 2, btnRetry.Bottom + spacing);
            ResumeLayout();
        }

        #region Designer

        private IContainer components = null;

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
            this.pnlDevices = new System.Windows.Forms.Panel();
            this.picUsb = new System.Windows.Forms.PictureBox();
            this.lblConnectTip = new System.Windows.Forms.Label();
            this.deviceList = new Zenvitor.ZenbeVex.Controls.DeviceListCtrl();
            this.lnkUsbDebugHelp = new System.Windows.Forms.LinkLabel();
            this.pnlReconnect = new System.Windows.Forms.Panel();
            this.picPort = new System.Windows.Forms.PictureBox();
            this.lblReconnectTip = new System.Windows.Forms.Label();
            this.btnRetry = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.lnkReconnectHelp = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // pnlDevices
            // 
            this.pnlDevices.Controls.Add(this.picUsb);
            this.pnlDevices.Controls.Add(this.lblConnectTip);
            this.pnlDevices.Controls.Add(this.deviceList);
            this.pnlDevices.Controls.Add(this.lnkUsbDebugHelp);
            this.pnlDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDevices.Name = "pnlDevices";
            this.pnlDevices.Visible = false;
            // 
            // picUsb
            // 
            this.picUsb.Name = "picUsb";
            this.picUsb.Size = new System.Drawing.Size(200, 120);
            this.picUsb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblConnectTip
            // 
            this.lblConnectTip.AutoSize = true;
            this.lblConnectTip.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblConnectTip.Name = "lblConnectTip";
            this.lblConnectTip.Text = "Connect the phone with a USB cable";
            // 
            // deviceList
            // 
            this.deviceList.Name = "deviceList";
            this.deviceList.Size = new System.Drawing.Size(272, 166);
            this.deviceList.RefreshClick += (a, d) => this.RefreshDevices();
            // 
            // lnkUsbDebugHelp
            // 
            this.lnkUsbDebugHelp.AutoSize = true;
            this.lnkUsbDebugHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkUsbDebugHelp.LinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.lnkUsbDebugHelp.Name = "lnkUsbDebugHelp";
            this.lnkUsbDebugHelp.Text = "Enable USB debugging";
            this.lnkUsbDebugHelp.LinkClicked += (a, d) => this.ShowUsbDebuggingHelp();
            // 
            // pnlReconnect
            // 
            this.pnlReconnect.Controls.Add(this.picPort);
            this.pnlReconnect.Controls.Add(this.lblReconnectTip);
            this.pnlReconnect.Controls.Add(this.btnRetry);
            this.pnlReconnect.Controls.Add(this.lnkReconnectHelp);
            this.pnlReconnect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlReconnect.Name = "pnlReconnect";
            this.pnlReconnect.Visible = false;
            // 
            // picPort
            // 
            this.picPort.Name = "picPort";
            this.picPort.Size = new System.Drawing.Size(120, 120);
            this.picPort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblReconnectTip
            // 
            this.lblReconnectTip.AutoSize = true;
            this.lblReconnectTip.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.lblReconnectTip.Name = "lblReconnectTip";
            this.lblReconnectTip.Text = "Allow USB debugging on the phone";
            // 
            // btnRetry
            // 
            this.btnRetry.BackColor = System.Drawing.Color.Transparent;
            this.btnRetry.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(120, 36);
            this.btnRetry.TextStr = "Retry";
            this.btnRetry.RegionClick += (a, d) => (this.FindForm() as MirrorContentForm)?.RetryStartDeviceControl();
            // 
            // lnkReconnectHelp
            // 
            this.lnkReconnectHelp.AutoSize = true;
            this.lnkReconnectHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkReconnectHelp.LinkColor = System.Drawing.Color.FromArgb(34, 171, 255);
            this.lnkReconnectHelp.Name = "lnkReconnectHelp";
            this.lnkReconnectHelp.Text = "Check details";
            this.lnkReconnectHelp.LinkClicked += (a, d) => this.ShowUsbDebuggingHelp();
            // 
            // UsbConnectCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlDevices);
            this.Controls.Add(this.pnlReconnect);
            this.Name = "UsbConnectCtrl";
            this.Size = new System.Drawing.Size(360, 520);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
