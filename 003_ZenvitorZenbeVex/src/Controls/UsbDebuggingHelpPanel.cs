/*
 * A panel that shows a web help page about USB debugging, with Back and Next links pinned to its
 * bottom edge. On load and in UpdateLanguage it points the embedded browser at a URL built from
 * the owner form type and "usb", relabels both links, and repositions them. The browser stays
 * hidden until its page finishes loading. Back returns to the connect panel. Next looks up
 * RelatedDeviceInfo by HardID in MirrorControl.Devices and starts control of the match, or falls
 * back to the connect panel.
 */
using Zenvitor.ZenbeVex.Mirror;
using System;
using System.Windows.Forms;


namespace Zenvitor.ZenbeVex.Controls
{
    public class UsbDebuggingHelpPanel : ContentPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.LinkLabel lnkBack;
        private WebBrowerEx browserOnline;
        private System.Windows.Forms.LinkLabel lnkNext;
        public DeviceInfo RelatedDeviceInfo { get; set; }

        public override void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        public UsbDebuggingHelpPanel()
        {
            InitializeComponent();
            // Fonts are set before any layout because both links AutoSize, and UpdateLayout reads
            // lnkNext.Width to right-align it.
            lnkBack.Font = lnkNext.Font = Fonts.Font14;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateLayout();
            SizeChanged += (d, f) => { UpdateLayout(); };
            if (!DesignMode)
            {
                // Skipped in the designer, so no page is requested at design time.
                OnLanguageChanged();
            }
        }

        private void lnkBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
        }

        private void lnkNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var devices = MirrorControl.Devices;
            // Without a HardID there is nothing to match, so the click falls through to the
            // connect panel.
            if (RelatedDeviceInfo != null && !string.IsNullOrEmpty(RelatedDeviceInfo.HardID))
            {
                foreach (var deviceInfo in devices)
                {
                    if (deviceInfo.HardID == RelatedDeviceInfo.HardID)
                    {
                        // The first device with the same HardID wins, and the early return
                        // prevents the fallback below.
                        OwnerContentForm?.StartDeviceControl(deviceInfo, false);
                        return;
                    }
                }
            }

            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
        }

        private void browserOnline_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The browser is created with Visible = false, so the blank area shows until a
            // document finishes loading.
            browserOnline.Visible = true;
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            // Back sits 52 pixels above the bottom edge, scaled for DPI on the vertical axis.
            lnkBack.Top = ClientRectangle.Bottom - DpiHelper.GetScaledValue(52, ScaleXY.Y);
            // Next shares Back's row and keeps a right margin equal to Back's left offset. For
            // example, width 360, Next width 72 and Back left 24 give x = 264.
            lnkNext.Location = new System.Drawing.Point(ClientRectangle.Right - lnkNext.Width - lnkBack.Left, lnkBack.Top);
            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            browserOnline.Navigate(Urls.GetWebUIUrl(ControlExtensions.GetOwnerFormType(this), "usb"));
            lnkBack.Text = LangEx.Get("Back");
            lnkNext.Text = LangEx.Get("EnabledAndNext");
            // New text changes the AutoSize width of Next, so its position must be recomputed.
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
            this.lnkBack = new System.Windows.Forms.LinkLabel();
            this.browserOnline = new Zenvitor.ZenbeVex.Controls.WebBrowerEx();
            this.lnkNext = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lnkBack
            // 
            this.lnkBack.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lnkBack.AutoSize = true;
            this.lnkBack.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkBack.Location = new System.Drawing.Point(24, 547);
            this.lnkBack.MaximumSize = new System.Drawing.Size(250, 0);
            this.lnkBack.Name = "lnkBack";
            this.lnkBack.Size = new System.Drawing.Size(32, 13);
            this.lnkBack.TabIndex = 5;
            this.lnkBack.TabStop = true;
            this.lnkBack.Text = "Back";
            this.lnkBack.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkBack.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBack_LinkClicked);
            // 
            // browserOnline
            // 
            this.browserOnline.AllowWebBrowserDrop = false;
            this.browserOnline.Dock = System.Windows.Forms.DockStyle.Top;
            this.browserOnline.IsWebBrowserContextMenuEnabled = false;
            this.browserOnline.Location = new System.Drawing.Point(0, 0);
            this.browserOnline.MinimumSize = new System.Drawing.Size(20, 20);
            this.browserOnline.Name = "browserOnline";
            this.browserOnline.ScriptErrorsSuppressed = true;
            this.browserOnline.ScrollBarsEnabled = false;
            this.browserOnline.Size = new System.Drawing.Size(360, 500);
            this.browserOnline.TabIndex = 6;
            this.browserOnline.Visible = false;
            this.browserOnline.WebBrowserShortcutsEnabled = false;
            this.browserOnline.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browserOnline_DocumentCompleted);
            // 
            // lnkNext
            // 
            this.lnkNext.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkNext.AutoSize = true;
            this.lnkNext.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkNext.Location = new System.Drawing.Point(265, 547);
            this.lnkNext.MaximumSize = new System.Drawing.Size(250, 0);
            this.lnkNext.Name = "lnkNext";
            this.lnkNext.Size = new System.Drawing.Size(72, 13);
            this.lnkNext.TabIndex = 7;
            this.lnkNext.TabStop = true;
            this.lnkNext.Text = "Enabled, next";
            this.lnkNext.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkNext.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNext_LinkClicked);
            // 
            // UsbDebuggingHelpPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lnkNext);
            this.Controls.Add(this.browserOnline);
            this.Controls.Add(this.lnkBack);
            this.Name = "UsbDebuggingHelpPanel";
            this.Size = new System.Drawing.Size(360, 590);
            this.Controls.SetChildIndex(this.lnkBack, 0);
            this.Controls.SetChildIndex(this.browserOnline, 0);
            this.Controls.SetChildIndex(this.lnkNext, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
