/*
 * Shows three stacked rows (local host name, network name and IP address), each a caption label
 * and a value label on its own docked strip. OnLanguageChanged sets the captions and ShowInfo
 * reads the values from NetInfoPanel and AirPlayHelper. Both end in UpdateLayout, which recomputes
 * the column positions from the current auto-sized label widths. Layout is therefore only correct
 * after whichever of these ran last, and it is redone on every size change after load.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class NetWorkPanel : UserControl
    {
        #region member variable

        /// <summary>
        /// The horizontal padding is scaled once, when the type is initialized, and is subtracted
        /// on both sides in UpdateLayout.
        /// </summary>
        private static readonly int hPading = DpiHelper.GetScaledValue(8, ScaleXY.X);
        private static readonly int vPading = DpiHelper.GetScaledValue(26, ScaleXY.Y);
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Panel centerPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Label lblPcValue;
        private System.Windows.Forms.Label lblPc;
        private System.Windows.Forms.Label lblNetVal;
        private System.Windows.Forms.Label lblNet;
        private System.Windows.Forms.Label lblIpVal;
        private System.Windows.Forms.Label lblIP;

        #endregion

        #region life cycle

        /// <summary>
        /// Init
        /// </summary>
        public NetWorkPanel()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        #endregion

        #region public method

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        //override
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (a, d) => UpdateLayout();
        }

        #endregion

        #region private method

        //init ui style
        private void LoadVisualStyle()
        {
            ForeColor = Color.FromArgb(0x66, 0x66, 0x66);

            // A chained assignment gives the first two labels the same font and keeps it in a
            // local for the other four.
            Font font = lblPc.Font = lblPcValue.Font = Fonts.Font14;
            lblNetVal.Font = font;
            lblNet.Font = font;
            lblIpVal.Font = font;
            lblIP.Font = font;
        }

        /// <summary>
        /// Show net info
        /// </summary>
        public void ShowInfo()
        {
            lblIpVal.Text = NetInfoPanel.NetWorkIp;
            lblNetVal.Text = NetInfoPanel.NetWorkName;
            lblPcValue.Text = AirPlayHelper.AirPlaySvrName;

            // The loopback address together with an empty name counts as no connection. The
            // localized "not connected" text is written back into NetInfoPanel.NetWorkName, so
            // later readers of that value see the text rather than an empty string.
            if (NetInfoPanel.NetWorkIp == "127.0.0.1" && NetInfoPanel.NetWorkName == "")
            {
                NetInfoPanel.NetWorkName = LangEx.Get("NotConnectNetWork");
                lblNetVal.Text = LangEx.Get("NotConnectNetWork");
                lblNetVal.ForeColor = Color.Black;
            }
            else
            {
                // A network whose name equals the localized ethernet string is shown with the
                // localized cable text instead.
                lblNetVal.Text = NetInfoPanel.NetWorkName == LangEx.Get("EthernetNetWork") ? LangEx.Get("CableNetWork") : NetInfoPanel.NetWorkName;
                lblNetVal.ForeColor = Color.FromArgb(0x66, 0x66, 0x66);
            }
            UpdateLayout();
        }

        /// <summary>
        /// Update layout
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();

            //region
            topPanel.Height =
            centerPanel.Height =
            bottomPanel.Height = DpiHelper.GetScaledValue(36, ScaleXY.Y);
            // Each label is vertically centered in its 36-pixel scaled row; for example, a
            // 12-pixel label gets a top of 12.
            lblPc.Top =
            lblPcValue.Top = topPanel.Top + (topPanel.Height - lblPc.Height) / 2;
            lblNet.Top =
            lblNetVal.Top = (centerPanel.Height - lblNet.Height) / 2;
            lblIP.Top =
            lblIpVal.Top = (bottomPanel.Height - lblIP.Height) / 2;

            //common left
            int leftW = System.Math.Max(lblPc.Width, System.Math.Max(lblNet.Width, lblIP.Width));
            int valueW = System.Math.Max(lblPcValue.Width, System.Math.Max(lblNetVal.Width, lblIpVal.Width));
            int contentW = leftW + valueW;

            int minSpace = DpiHelper.GetScaledValue(28, ScaleXY.X);
            // The space left after padding and content is split in three and capped at 28 scaled
            // pixels for the gap between the columns. Example: width 202, padding 8, captions 60,
            // values 80: subSpace = (202 - 16 - 140) / 3 = 15, finalSpace = min(15, 28) = 15, so
            // the values start at 15 + 60 + 15 = 90.
            int subSpace = (Width - hPading * 2 - contentW) / 3;

            int finalSpace = System.Math.Min(subSpace, minSpace);
            //right start
            lblIpVal.Left = lblPcValue.Left = subSpace + leftW + finalSpace;

            //label
            lblPc.Left = lblPcValue.Left - lblPc.Width > 0 ? lblPcValue.Left - lblPc.Width : 0;
            if (lblPc.Left == 0)
                lblPcValue.Left = lblPc.Right;
            lblIP.Left = lblIpVal.Left - lblIP.Width > 0 ? lblIpVal.Left - lblIP.Width : 0;
            if (lblIP.Left == 0)
                lblIpVal.Left = lblIP.Right;

            //avoid net label flow
            if (lblNet.Width > lblPc.Right)
            {
                lblNet.Left = lblPc.Left;
                lblNetVal.Left = lblNet.Right + DpiHelper.GetScaledValue(2, ScaleXY.X);
            }
            else
            {
                lblNetVal.Left = lblPcValue.Left;
                lblNet.Left = lblNetVal.Left - lblNet.Width > 0 ? lblNetVal.Left - lblNet.Width : 0;
            }

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblPc.Text = LangEx.Get("LocalHost") + " :";
            lblNet.Text = LangEx.Get("NetWork") + " :";
            // Only this caption is fixed text; the other two captions come from LangEx.
            lblIP.Text = "IP :";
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
            this.topPanel = new System.Windows.Forms.Panel();
            this.lblPcValue = new System.Windows.Forms.Label();
            this.lblPc = new System.Windows.Forms.Label();
            this.centerPanel = new System.Windows.Forms.Panel();
            this.lblNetVal = new System.Windows.Forms.Label();
            this.lblNet = new System.Windows.Forms.Label();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.lblIpVal = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.topPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topPanel
            // 
            this.topPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.topPanel.Controls.Add(this.lblPcValue);
            this.topPanel.Controls.Add(this.lblPc);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(202, 36);
            this.topPanel.TabIndex = 0;
            // 
            // lblPcValue
            // 
            this.lblPcValue.AutoSize = true;
            this.lblPcValue.Location = new System.Drawing.Point(89, 18);
            this.lblPcValue.Name = "lblPcValue";
            this.lblPcValue.Size = new System.Drawing.Size(47, 12);
            this.lblPcValue.TabIndex = 1;
            this.lblPcValue.Text = "PCValue";
            // 
            // lblPc
            // 
            this.lblPc.AutoSize = true;
            this.lblPc.Location = new System.Drawing.Point(13, 18);
            this.lblPc.Name = "lblPc";
            this.lblPc.Size = new System.Drawing.Size(23, 12);
            this.lblPc.TabIndex = 0;
            this.lblPc.Text = "PC:";
            // 
            // centerPanel
            // 
            this.centerPanel.BackColor = System.Drawing.Color.Transparent;
            this.centerPanel.Controls.Add(this.lblNetVal);
            this.centerPanel.Controls.Add(this.lblNet);
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.centerPanel.Location = new System.Drawing.Point(0, 36);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.Size = new System.Drawing.Size(202, 36);
            this.centerPanel.TabIndex = 1;
            // 
            // lblNetVal
            // 
            this.lblNetVal.AutoSize = true;
            this.lblNetVal.Location = new System.Drawing.Point(87, 12);
            this.lblNetVal.Name = "lblNetVal";
            this.lblNetVal.Size = new System.Drawing.Size(53, 12);
            this.lblNetVal.TabIndex = 3;
            this.lblNetVal.Text = "NetValue";
            // 
            // lblNet
            // 
            this.lblNet.AutoSize = true;
            this.lblNet.Location = new System.Drawing.Point(11, 12);
            this.lblNet.Name = "lblNet";
            this.lblNet.Size = new System.Drawing.Size(29, 12);
            this.lblNet.TabIndex = 2;
            this.lblNet.Text = "Net:";
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.bottomPanel.Controls.Add(this.lblIpVal);
            this.bottomPanel.Controls.Add(this.lblIP);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomPanel.Location = new System.Drawing.Point(0, 72);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(202, 36);
            this.bottomPanel.TabIndex = 2;
            // 
            // lblIpVal
            // 
            this.lblIpVal.AutoSize = true;
            this.lblIpVal.Location = new System.Drawing.Point(88, 12);
            this.lblIpVal.Name = "lblIpVal";
            this.lblIpVal.Size = new System.Drawing.Size(47, 12);
            this.lblIpVal.TabIndex = 3;
            this.lblIpVal.Text = "IPValue";
            // 
            // lblIP
            // 
            this.lblIP.AutoSize = true;
            this.lblIP.Location = new System.Drawing.Point(12, 12);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(23, 12);
            this.lblIP.TabIndex = 2;
            this.lblIP.Text = "IP:";
            // 
            // NetWorkPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.centerPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "NetWorkPanel";
            this.Size = new System.Drawing.Size(202, 109);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.centerPanel.ResumeLayout(false);
            this.centerPanel.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
