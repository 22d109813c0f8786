/*
 * Guides the user through enabling USB debugging before connecting a device. It swaps between a
 * main help view and a brand-specific detail view, and sizes everything to the panel. Each time
 * the panel becomes visible, it shows the main view and stamps a start time. When the user goes
 * back or presses next, it records a usage event with that time and the device brand. Next then
 * starts control of the live device whose HardID matches RelatedDeviceInfo, or otherwise returns
 * to the connect panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.Controls
{
    public class UsbDebugHelpPanel : ContentPanel
    {

        public DeviceInfo RelatedDeviceInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Set only in ShowMainHelp, so it holds the time the main view was last shown. It is sent
        /// as "startTime".
        /// </summary>
        private int lastDetailHelpShowTime;

        private IContainer components;
        private LinkLabel lnkBack;
        private RoundButton btnNext;
        private UsbDebugHelpNewPanel newPanel;
        private UsbDebugHelpOldPanel oldPanel;
        private UsbDebugHelpDetailPanel detailPanel;

        public override void UpdateLanguage()
        {
            this.OnLanguageChanged();
        }

        public UsbDebugHelpPanel()
        {
            this.InitializeComponent();
            this.lnkBack.Font = Fonts.Font14;
            // newPanel raises ToDetailHelp with a help type and brand, which switches this panel
            // to the detail view.
            this.newPanel.ToDetailHelp += new Action<int, string>(this.OnToDetailHelp);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.newPanel.Dock = DockStyle.Top;
            this.oldPanel.Dock = DockStyle.Top;
            this.detailPanel.Dock = DockStyle.Top;
            this.OnLanguageChanged();
            this.UpdateLayout();

            // Subscribed after the first layout pass, so later resizes keep the button and child
            // panels anchored to the bottom.
            SizeChanged += (a, d) =>
            {
                UpdateLayout();
            };
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                ShowMainHelp();
            }
        }

        private void lnkBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // From the detail view, Back only returns to the main help, and no usage event is
            // recorded.
            if (this.detailPanel.Visible)
            {
                this.ShowMainHelp();
                return;
            }

            this.OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
            ReportUserLeftHelp(false);
        }

        private void btnNext_RegionClick(object sender, EventArgs e)
        {
            ReportUserLeftHelp(true);

            // The match is done against the live device list, so control starts on the listed
            // instance rather than on RelatedDeviceInfo itself.
            List<DeviceInfo> deviceInfos = MirrorControl.Devices;
            if (RelatedDeviceInfo != null && !string.IsNullOrEmpty(RelatedDeviceInfo.HardID))
            {
                foreach (var device in deviceInfos)
                {
                    if (device.HardID == RelatedDeviceInfo.HardID)
                    {
                        OwnerContentForm?.StartDeviceControl(device, false);
                        return;
                    }
                }
            }

            // Reached when RelatedDeviceInfo is null, has an empty HardID, or matches no listed
            // device.
            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 1, 0);
        }

        private void ReportUserLeftHelp(bool next)
        {
            // Model wins over Manufacturer. "Unknown" remains when both are empty or
            // RelatedDeviceInfo is null.
            var brand = "Unknown";
            if (!string.IsNullOrEmpty(RelatedDeviceInfo?.Model))
            {
                brand = RelatedDeviceInfo.Model;
            }
            else if (!string.IsNullOrEmpty(RelatedDeviceInfo?.Manufacturer))
            {
                brand = RelatedDeviceInfo.Manufacturer;
            }

            BehaviorData.AddEvent("expose_homePage_connectionHelp_usbDebug", new Dictionary<string, string>
            {
                {"startTime", lastDetailHelpShowTime.ToString()},
                {"brand", brand},
                {"quiteTime", TimeHelper.SecondFormStart.ToString()},
            });
            if (next)
            {
                BehaviorData.AddCount("click_homePage_connectionHelp_nextStep", 1);
            }
            else
            {
                BehaviorData.AddCount("click_homePage_connectionHelp_back", 1);
            }
        }

        private void ShowMainHelp()
        {
            this.detailPanel.Visible = false;
            this.oldPanel.Visible = false;
            // oldPanel was just hidden, so newPanel always ends up visible.
            this.newPanel.Visible = !this.oldPanel.Visible;

            lastDetailHelpShowTime = TimeHelper.SecondFormStart;
        }

        private void OnToDetailHelp(int type, string brand)
        {
            this.detailPanel.ShowHelp(type, brand);
            this.newPanel.Visible = this.oldPanel.Visible = false;
            this.detailPanel.Visible = true;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            this.btnNext.UpdateWidth(0);
            // The button's right margin mirrors lnkBack's left margin. With Width 360,
            // lnkBack.Left 28 and button width 115, X is 217. With Height 590, a scaled margin of
            // 20 and button height 30, Y is 540.
            this.btnNext.Location = new Point(this.Width - this.lnkBack.Left - this.btnNext.Width, this.Height - DpiHelper.GetScaledValue(20, ScaleXY.Y) - this.btnNext.Height);
            // Vertically centres the link on the button row.
            this.lnkBack.Top = this.btnNext.Top + (this.btnNext.Height - this.lnkBack.Height) / 2;
            // All three help views share the space above the button row. With the numbers above,
            // that is 590 - 40 - 30 = 520.
            this.newPanel.Height = (this.oldPanel.Height = this.detailPanel.Height = this.Height - DpiHelper.GetScaledValue(20, ScaleXY.Y) * 2 - this.btnNext.Height);
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.lnkBack.Text = LangEx.Get("Back");
            this.btnNext.TextStr = LangEx.Get("EnabledAndNext");
            // The new texts can change the button width, so the layout is redone.
            this.UpdateLayout();
        }


        private void InitializeComponent()
        {
            lnkBack = new LinkLabel();
            btnNext = new RoundButton();
            newPanel = new UsbDebugHelpNewPanel();
            oldPanel = new UsbDebugHelpOldPanel();
            detailPanel = new UsbDebugHelpDetailPanel();
            SuspendLayout();
            // 
            // lnkBack
            // 
            lnkBack.ActiveLinkColor = Color.FromArgb(34, 171, 255);
            lnkBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lnkBack.AutoSize = true;
            lnkBack.LinkColor = Color.FromArgb(34, 171, 255);
            lnkBack.Location = new Point(28, 566);
            lnkBack.MaximumSize = new Size(250, 0);
            lnkBack.Name = "lnkBack";
            lnkBack.Size = new Size(29, 12);
            lnkBack.TabIndex = 5;
            lnkBack.TabStop = true;
            lnkBack.Text = "Back";
            lnkBack.TextAlign = ContentAlignment.TopCenter;
            lnkBack.VisitedLinkColor = Color.FromArgb(34, 171, 255);
            lnkBack.LinkClicked += lnkBack_LinkClicked;
            // 
            // btnNext
            // 
            btnNext.AutoSize = true;
            btnNext.AutoWidth = false;
            btnNext.BackColor = Color.Transparent;
            btnNext.ColorStyle = RoundButton.ButtonColorStyle.HollowedCancel;
            btnNext.CustomFont = false;
            btnNext.DownImage = null;
            btnNext.Font = new Font("Arial", 9F);
            btnNext.HoverImage = null;
            btnNext.HPadding = 30;
            btnNext.ImageSize = new Size(0, 0);
            btnNext.Location = new Point(233, 548);
            btnNext.Margin = new Padding(12);
            btnNext.Name = "btnNext";
            btnNext.NormalImage = null;
            btnNext.Size = new Size(115, 30);
            btnNext.TabIndex = 70;
            btnNext.TextStr = "Enabled, next";
            btnNext.RegionClick += btnNext_RegionClick;
            // 
            // newPanel
            // 
            newPanel.Location = new Point(0, 0);
            newPanel.Name = "newPanel";
            newPanel.Size = new Size(300, 460);
            newPanel.TabIndex = 71;
            newPanel.Visible = false;
            // 
            // oldPanel
            // 
            oldPanel.Location = new Point(82, 69);
            oldPanel.Name = "oldPanel";
            oldPanel.RelatedDeviceInfo = null;
            oldPanel.Size = new Size(266, 319);
            oldPanel.TabIndex = 72;
            oldPanel.Visible = false;
            // 
            // detailPanel
            // 
            detailPanel.Location = new Point(37, 109);
            detailPanel.Name = "detailPanel";
            detailPanel.Size = new Size(238, 424);
            detailPanel.TabIndex = 73;
            detailPanel.Visible = false;
            // 
            // UsbDebugHelpPanel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(detailPanel);
            Controls.Add(oldPanel);
            Controls.Add(newPanel);
            Controls.Add(btnNext);
            Controls.Add(lnkBack);
            Name = "UsbDebugHelpPanel";
            Size = new Size(360, 590);
            Controls.SetChildIndex(lnkBack, 0);
            Controls.SetChildIndex(btnNext, 0);
            Controls.SetChildIndex(newPanel, 0);
            Controls.SetChildIndex(oldPanel, 0);
            Controls.SetChildIndex(detailPanel, 0);
            ResumeLayout(false);
            PerformLayout();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
