/*
 * Shows three rows of network details (local host, network name and IP address) over a background
 * image, with the first and third rows drawn on highlight bands. InitNetInfo is static: it looks
 * up the addresses once and stores the chosen IP and network name in static fields that every
 * instance shares. ShowInfo copies those fields and the host name into the value labels, so it
 * shows empty text until InitNetInfo has succeeded. OnPaint and UpdateLayout both split the height
 * inside vPading into three equal rows, so a change to one must be matched in the other.
 */
using Zenvitor;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// NetInfo
    /// </summary>
    public class NetInfoPanel : UserControlEx
    {
        private IContainer components;

        private Label lblNetWork;
        private Label lblNetWorkVal;

        private Label lblIpVal;
        private Label lblIP;

        private Label lblLocalHostVal;
        private Label lblLocalHost;

        /// <summary>
        /// Becomes true only after a non-empty address list was found; otherwise it stays false.
        /// </summary>
        public static bool IsInitNetComplate = false;
        public static string NetWorkIp = "";
        public static string NetWorkName = "";
        /// <summary>
        /// Both paddings are scaled once, when the type is initialized, and are shared by all
        /// instances.
        /// </summary>
        private static readonly int hPading = DpiHelper.GetScaledValue(8, ScaleXY.X);
        private static readonly int vPading = DpiHelper.GetScaledValue(26, ScaleXY.Y);
        static readonly Brush highlightBrush = new SolidBrush(Color.FromArgb(243, 249, 255));
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(NetHelper));

        public static void InitNetInfo()
        {
            var ListIP = NetHelper.GetAddressIP();
            // On a null or empty list, the static fields and the flag keep their previous values.
            if (ListIP == null || ListIP.Count < 1)
            {
                return;
            }
            var ip = NetHelper.MostLikelyUsingIP(ListIP);
            NetWorkIp = ip.ToString();
            NetWorkName = NetHelper.GetSSIDofIP(ip);
            IsInitNetComplate = true;
        }

        public void ShowInfo()
        {
            lblIpVal.Text = NetWorkIp;
            lblNetWorkVal.Text = NetWorkName;
            lblLocalHostVal.Text = AirPlayHelper.AirPlaySvrName;
            // The value labels autosize, so new text changes their widths and with them the column
            // positions.
            UpdateLayout();
        }

        public NetInfoPanel()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        void LoadVisualStyles()
        {
            this.Font = Fonts.Font14;
            lblIP.Font = lblNetWork.Font = lblLocalHost.Font = Fonts.Font14Bold;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanageuageChanged();
            SizeChanged += (a, d) => UpdateLayout();
            VisibleChanged += (a, d) => OnLanageuageChanged();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws the panel background across the whole client rectangle using the source and
            // destination paddings before the highlight bands are painted over it.
            ImageHelper.JiuGongTransform(ResMgr.Table.NetWorkInfo, new Padding(64), this.ClientRectangle, DpiHelper.GetScaledPadding(32, 32, 32, 32), e.Graphics);
            int x = hPading;
            int y = vPading;
            // Row height, for example: Height 178 with vPading 26 gives (178 - 52) / 3 = 42.
            int h = (Height - vPading * 2) / 3;            
            e.Graphics.FillRectangle(highlightBrush, x, y, Width - x * 2, h);
            // Only rows one and three get a band; the middle (network) row keeps the background.
            e.Graphics.FillRectangle(highlightBrush, x, y + h * 2, Width - x * 2, h);

        }

        private void UpdateLayout()
        {
            SuspendLayout();

            int y = vPading;
            int h = (Height - vPading * 2) / 3;

            // Centres the label in row one: with y = 26 and h = 42 the centre is at 26 + 21 = 47.
            lblLocalHost.Top = y + h / 2 - lblLocalHost.Height / 2;
            lblLocalHostVal.Top = y + h / 2 - lblLocalHostVal.Height / 2;

            // Centring on the full height equals the middle row's centre, y + 3h/2, when the
            // division leaves no remainder: 26 + 63 = 89 = 178 / 2.
            lblNetWork.Top = (Height - lblNetWork.Height) / 2;
            lblNetWorkVal.Top = (Height - lblNetWorkVal.Height) / 2;

            // Third-row centre y + 5h/2: 26 + 105 = 131.
            lblIP.Top = y + h * 5 / 2 - lblIP.Height / 2;
            lblIpVal.Top = y + h * 5 / 2 - lblIpVal.Height / 2;

            int tw = Math.Max(lblLocalHost.Width, Math.Max(lblNetWork.Width, lblIP.Width));
            int tw2 = Math.Max(lblLocalHostVal.Width, Math.Max(lblNetWorkVal.Width, lblIpVal.Width));
            int tw3 = tw + tw2;
            int MaxSpace = DpiHelper.GetScaledValue(28, ScaleXY.X);
            // Example: Width 285, hPading 8, tw 87, tw2 95 gives Space (285 - 16 - 182) / 3 = 29
            // and Space2 = min(29, 28) = 28, so the values start at 29 + 87 + 28 = 144 and the
            // captions end there.
            int Space = (this.Width - hPading * 2 - tw3) / 3;
            int Space2 = Math.Min(Space, MaxSpace);

            lblLocalHostVal.Left = lblIpVal.Left = Space + tw + Space2;
            lblLocalHost.Left = lblLocalHostVal.Left - lblLocalHost.Width;
            lblIP.Left = lblIpVal.Left - lblIP.Width;

            // When the network caption is wider than the LocalHost caption's right edge,
            // right-aligning it would push it past the left edge. It is then placed at a fixed
            // left margin, with its value just after it.
            if (lblNetWork.Width > lblLocalHost.Right)
            {
                lblNetWork.Left = DpiHelper.GetScaledValue(8, ScaleXY.X);
                lblNetWorkVal.Left = lblNetWork.Right + DpiHelper.GetScaledValue(2, ScaleXY.X);
            }
            else
            {
                lblNetWorkVal.Left = lblLocalHostVal.Left;
                lblNetWork.Left = lblNetWorkVal.Left - lblNetWork.Width;
            }

            ResumeLayout();
        }

        void OnLanageuageChanged()
        {
            // The IP caption is not translated and is padded with spaces before the colon.
            lblLocalHost.Text = string.Format("{0} :", LangEx.Get("LocalHost"));
            lblNetWork.Text = string.Format("{0} :", LangEx.Get("NetWork"));
            lblIP.Text = string.Format("{0}    :", "IP");

            UpdateLayout();
        }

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
            this.lblNetWork = new System.Windows.Forms.Label();
            this.lblNetWorkVal = new System.Windows.Forms.Label();
            this.lblIpVal = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.lblLocalHostVal = new System.Windows.Forms.Label();
            this.lblLocalHost = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblNetWork
            // 
            this.lblNetWork.AutoSize = true;
            this.lblNetWork.BackColor = System.Drawing.Color.Transparent;
            this.lblNetWork.ForeColor = System.Drawing.Color.Black;
            this.lblNetWork.Location = new System.Drawing.Point(59, 71);
            this.lblNetWork.Name = "lblNetWork";
            this.lblNetWork.Size = new System.Drawing.Size(71, 15);
            this.lblNetWork.TabIndex = 1;
            this.lblNetWork.Text = "NetWork:";
            // 
            // lblNetWorkVal
            // 
            this.lblNetWorkVal.AutoSize = true;
            this.lblNetWorkVal.BackColor = System.Drawing.Color.Transparent;
            this.lblNetWorkVal.Location = new System.Drawing.Point(152, 70);
            this.lblNetWorkVal.Name = "lblNetWorkVal";
            this.lblNetWorkVal.Size = new System.Drawing.Size(87, 15);
            this.lblNetWorkVal.TabIndex = 4;
            this.lblNetWorkVal.Text = "HomeNet 5.0";
            // 
            // lblIpVal
            // 
            this.lblIpVal.AutoSize = true;
            this.lblIpVal.BackColor = System.Drawing.Color.Transparent;
            this.lblIpVal.Location = new System.Drawing.Point(152, 126);
            this.lblIpVal.Name = "lblIpVal";
            this.lblIpVal.Size = new System.Drawing.Size(95, 15);
            this.lblIpVal.TabIndex = 8;
            this.lblIpVal.Text = "192.168.0.1";
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.BackColor = System.Drawing.Color.Transparent;
            this.lblIP.ForeColor = System.Drawing.Color.Black;
            this.lblIP.Location = new System.Drawing.Point(59, 128);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(31, 15);
            this.lblIP.TabIndex = 7;
            this.lblIP.Text = "IP:";
            // 
            // lblLocalHostVal
            // 
            this.lblLocalHostVal.AutoSize = true;
            this.lblLocalHostVal.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalHostVal.Location = new System.Drawing.Point(152, 21);
            this.lblLocalHostVal.Name = "lblLocalHostVal";
            this.lblLocalHostVal.Size = new System.Drawing.Size(87, 15);
            this.lblLocalHostVal.TabIndex = 10;
            this.lblLocalHostVal.Text = "ZenviTor";
            // 
            // lblLocalHost
            // 
            this.lblLocalHost.AutoSize = true;
            this.lblLocalHost.BackColor = System.Drawing.Color.Transparent;
            this.lblLocalHost.ForeColor = System.Drawing.Color.Black;
            this.lblLocalHost.Location = new System.Drawing.Point(59, 21);
            this.lblLocalHost.Name = "lblLocalHost";
            this.lblLocalHost.Size = new System.Drawing.Size(87, 15);
            this.lblLocalHost.TabIndex = 9;
            this.lblLocalHost.Text = "LocalHost:";
            // 
            // NetInfoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblIpVal);
            this.Controls.Add(this.lblIP);
            this.Controls.Add(this.lblLocalHostVal);
            this.Controls.Add(this.lblLocalHost);
            this.Controls.Add(this.lblNetWorkVal);
            this.Controls.Add(this.lblNetWork);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "NetInfoPanel";
            this.Size = new System.Drawing.Size(285, 178);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
