/*
 * Hosts two hotkey groups, a reset link and a feedback icon in one scrolling panel. OnLoad fills
 * the groups from two fixed action lists, hooks their change events and lays everything out.
 * Layout is redone on every resize and visibility change. While ShowHotKeyFeedBackTip is set, the
 * first hotkey edit shows a one-time balloon pointing at the feedback icon. Mouse clicks send
 * focus to a zero-width label, and ProcessCmdKey swallows every command key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls {
    public class SettingSubPanelHotKey : SettingSubPanel {
        private IContainer components;
        private Panel pnlHotKey;
        private HotKeyGroupCtrl hotKeyGroupControl;
        private LinkLabel linkLblReset;
        private HotKeyGroupCtrl hotKeyGroupCommon;
        private PictureBox picFeedBack;
        private ToolTip toolTip;
        private Label lblFocus;
        private Panel pnlLink;

        /// <summary>
        /// Actions for the first group, handed with the "CommonHotKeys" name to Inital in
        /// LoadConfig.
        /// </summary>
        private List<HotkeyAction> commonHotkeys = new List<HotkeyAction> {
                                                                              HotkeyAction.Boss,
                                                                              HotkeyAction.Screenshot,
                                                                              HotkeyAction.Recording,
                                                                              HotkeyAction.WhiteBoard,
                                                                              HotkeyAction.FullScreen,
                                                                              HotkeyAction.Topmost,
                                                                              HotkeyAction.Rotate,
                                                                              HotkeyAction.SimpleMode,
                                                                          };
        /// <summary>
        /// Actions for the second group, handed with the "ControlHotKeys" name to Inital.
        /// </summary>
        private List<HotkeyAction> controlHotkeys = new List<HotkeyAction> {
                                                                               HotkeyAction.Back,
                                                                               HotkeyAction.Home,
                                                                               HotkeyAction.Tasks,
                                                                               HotkeyAction.ScreenOff,
                                                                               HotkeyAction.AddVolume,
                                                                               HotkeyAction.ReduceVolume,
                                                                           };
        /// <summary>
        /// Clicks on either group move focus to lblFocus, a zero-width label, so focus leaves
        /// whatever control held it; OnMouseDown does the same for clicks on the page itself.
        /// </summary>
        public SettingSubPanelHotKey() {
            this.InitializeComponent();

            this.hotKeyGroupCommon.MouseDown += (a, d) => { this.lblFocus.Focus(); };
            this.hotKeyGroupControl.MouseDown += (a, d) => { this.lblFocus.Focus(); };
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            if (!this.DesignMode) {
                this.picFeedBack.Image = ResMgr.Table.SetFeedbackNormal;

                // Both groups get the same new ToolTip in their Tag, separate from the page's
                // toolTip that serves the feedback icon.
                this.hotKeyGroupControl.Tag = this.hotKeyGroupCommon.Tag = new ToolTip();
                this.toolTip.SetToolTip(this.picFeedBack, LangEx.Get("HotKeysToolTip"));
                this.toolTip.IsBalloon = true;

                // The groups are filled before the first layout pass, because UpdateLayout also
                // calls each group's own UpdateLayout.
                this.LoadConfig();

                this.UpdateLayout();

                this.SizeChanged += (a, d) => this.UpdateLayout();
                this.VisibleChanged += (a, d) => this.UpdateLayout();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e) {
            this.lblFocus.Focus();
            base.OnMouseDown(e);
        }

        private void LoadConfig() {
            this.hotKeyGroupCommon.Inital("CommonHotKeys", this.commonHotkeys);
            this.hotKeyGroupControl.Inital("ControlHotKeys", this.controlHotkeys);

            this.hotKeyGroupCommon.OnKeyChanged += this.HotKeyGroup_OnKeyChanged;
            this.hotKeyGroupControl.OnKeyChanged += this.HotKeyGroup_OnKeyChanged;
        }

        /// <summary>
        /// Shows the feedback hint for 5000 ms on the first key change while the flag is set, then
        /// clears the flag so later changes stay silent.
        /// </summary>
        private void HotKeyGroup_OnKeyChanged() {
            if (AppSettings.ShowHotKeyFeedBackTip) {
                this.toolTip.Show(LangEx.Get("HotKeysToolTip"), this.picFeedBack, 5000);
                AppSettings.ShowHotKeyFeedBackTip = false;
            }
        }

        /// <summary>
        /// Reports every command key as handled without calling the base class. Keys such as Tab
        /// and Enter therefore get no navigation or default-button handling while focus is inside
        /// this page.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            return true;
        }

        /// <summary>
        /// Stacks the sections vertically using DPI-scaled heights. The control group starts where
        /// the common group ends, and the link strip sits below it. Total content height is
        /// therefore the sum of the three scaled heights (400 + 320 + 50 = 770 before scaling), and
        /// pnlHotKey's AutoScroll covers any overflow.
        /// </summary>
        private void UpdateLayout() {
            this.SuspendLayout();

            this.pnlHotKey.Height = this.Height;

            this.hotKeyGroupCommon.Height = DpiHelper.GetScaledValue(400, ScaleXY.Y);
            this.hotKeyGroupControl.Height = DpiHelper.GetScaledValue(320, ScaleXY.Y);
            this.pnlLink.Height = DpiHelper.GetScaledValue(50, ScaleXY.Y);

            // All four sections take the page's full Width rather than pnlHotKey's client width.
            this.pnlLink.Width = this.hotKeyGroupCommon.Width = this.hotKeyGroupControl.Width = this.pnlHotKey.Width = Width;

            this.hotKeyGroupControl.Top = this.hotKeyGroupCommon.Top + this.hotKeyGroupCommon.Height;
            this.pnlLink.Top = this.hotKeyGroupControl.Top + this.hotKeyGroupControl.Height;

            this.picFeedBack.Size = DpiHelper.GetScaledSize(25, 24);
            // Right-aligns the feedback icon, leaving a scaled 20-pixel gap from the page's right
            // edge.
            this.picFeedBack.Left = Width - this.picFeedBack.Width - DpiHelper.GetScaledValue(20, ScaleXY.X);

            this.linkLblReset.Left = DpiHelper.GetScaledValue(10, ScaleXY.X);

            // Each group lays itself out again only after its new width has been set above.
            this.hotKeyGroupCommon.UpdateLayout();
            this.hotKeyGroupControl.UpdateLayout();

            this.ResumeLayout();
        }

        /// <summary>
        /// The reset link text changes length with the language, so layout runs again after the
        /// texts are set.
        /// </summary>
        protected override void OnLanguageChanged() {
            base.OnLanguageChanged();

            TitleText = LangEx.Get("HotKeySetting");
            this.linkLblReset.Text = LangEx.Get("ResetHotKeys");

            this.UpdateLayout();
        }

        /// <summary>
        /// Asks first and does nothing on No. On Yes, HotkeyHelper.Reset runs first, then Rest is
        /// called on both groups, and each group is laid out again.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            var result = MessageBoxForm.Show(this.FindForm(), LangEx.Get("HotKeysResetTip"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes) {
                HotkeyHelper.Reset();
                this.hotKeyGroupCommon.Rest();
                this.hotKeyGroupControl.Rest();

                this.hotKeyGroupCommon.UpdateLayout();
                this.hotKeyGroupControl.UpdateLayout();
            }
        }

        /// <summary>
        /// Picks one of two survey addresses by App.IsChs and hands it to Utils.OpenFile to open.
        /// </summary>
        private void picFeedBack_Click(object sender, EventArgs e) {
            var feedbackUrl = @"https://wenjuan.feishu.cn/m?t=SURVEY_ID_INTL";
            if (App.IsChs) {
                feedbackUrl = @"https://wenjuan.feishu.cn/m?t=SURVEY_ID_CHS";
            }

            Zenvitor.CommUtilities.Utils.OpenFile(feedbackUrl);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlHotKey = new System.Windows.Forms.Panel();
            this.pnlLink = new System.Windows.Forms.Panel();
            this.linkLblReset = new System.Windows.Forms.LinkLabel();
            this.lblFocus = new System.Windows.Forms.Label();
            this.picFeedBack = new System.Windows.Forms.PictureBox();
            this.hotKeyGroupCommon = new Zenvitor.ZenbeVex.HotKeyGroupCtrl();
            this.hotKeyGroupControl = new Zenvitor.ZenbeVex.HotKeyGroupCtrl();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHotKey.SuspendLayout();
            this.pnlLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFeedBack)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHotKey
            // 
            this.pnlHotKey.HorizontalScroll.Maximum = 0;
            this.pnlHotKey.AutoScroll = true;
            this.pnlHotKey.BackColor = System.Drawing.Color.White;
            this.pnlHotKey.Controls.Add(this.pnlLink);
            this.pnlHotKey.Controls.Add(this.lblFocus);
            this.pnlHotKey.Controls.Add(this.picFeedBack);
            this.pnlHotKey.Controls.Add(this.hotKeyGroupCommon);
            this.pnlHotKey.Controls.Add(this.hotKeyGroupControl);
            this.pnlHotKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHotKey.Location = new System.Drawing.Point(0, 60);
            this.pnlHotKey.Name = "pnlHotKey";
            this.pnlHotKey.Size = new System.Drawing.Size(360, 720);
            this.pnlHotKey.TabIndex = 8;
            // 
            // pnlLink
            // 
            this.pnlLink.Controls.Add(this.linkLblReset);
            this.pnlLink.Location = new System.Drawing.Point(0, 720);
            this.pnlLink.Name = "pnlLink";
            this.pnlLink.Size = new System.Drawing.Size(360, 50);
            this.pnlLink.TabIndex = 11;
            // 
            // linkLblReset
            // 
            this.linkLblReset.AutoSize = true;
            this.linkLblReset.Location = new System.Drawing.Point(15, 9);
            this.linkLblReset.Name = "linkLblReset";
            this.linkLblReset.Size = new System.Drawing.Size(91, 13);
            this.linkLblReset.TabIndex = 2;
            this.linkLblReset.TabStop = true;
            this.linkLblReset.Text = "linkLblReset";
            this.linkLblReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lblFocus
            // 
            this.lblFocus.AutoSize = true;
            this.lblFocus.Location = new System.Drawing.Point(339, 0);
            this.lblFocus.Name = "lblFocus";
            this.lblFocus.Size = new System.Drawing.Size(0, 13);
            this.lblFocus.TabIndex = 10;
            // 
            // picFeedBack
            // 
            this.picFeedBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picFeedBack.Location = new System.Drawing.Point(300, 10);
            this.picFeedBack.Name = "picFeedBack";
            this.picFeedBack.Size = new System.Drawing.Size(50, 50);
            this.picFeedBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFeedBack.TabIndex = 9;
            this.picFeedBack.TabStop = false;
            this.picFeedBack.Click += new System.EventHandler(this.picFeedBack_Click);
            // 
            // hotKeyGroupCommon
            // 
            this.hotKeyGroupCommon.BackColor = System.Drawing.Color.White;
            this.hotKeyGroupCommon.Location = new System.Drawing.Point(0, 0);
            this.hotKeyGroupCommon.Margin = new System.Windows.Forms.Padding(6);
            this.hotKeyGroupCommon.Name = "hotKeyGroupCommon";
            this.hotKeyGroupCommon.Size = new System.Drawing.Size(360, 400);
            this.hotKeyGroupCommon.TabIndex = 0;
            // 
            // hotKeyGroupControl
            // 
            this.hotKeyGroupControl.BackColor = System.Drawing.Color.White;
            this.hotKeyGroupControl.Location = new System.Drawing.Point(0, 400);
            this.hotKeyGroupControl.Margin = new System.Windows.Forms.Padding(6);
            this.hotKeyGroupControl.Name = "hotKeyGroupControl";
            this.hotKeyGroupControl.Size = new System.Drawing.Size(360, 320);
            this.hotKeyGroupControl.TabIndex = 12;
            // 
            // SettingSubPanelHotKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlHotKey);
            this.Name = "SettingSubPanelHotKey";
            this.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
            this.Size = new System.Drawing.Size(360, 780);
            this.Controls.SetChildIndex(this.pnlHotKey, 0);
            this.pnlHotKey.ResumeLayout(false);
            this.pnlHotKey.PerformLayout();
            this.pnlLink.ResumeLayout(false);
            this.pnlLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picFeedBack)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
