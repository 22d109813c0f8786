/*
 * A WinForms panel shown after a cloud screen-mirroring connection succeeds, with a success image,
 * a title naming the connected device, a mode label, the remaining minutes and a disconnect
 * button. The constructor creates the controls and sets their fonts and sizes. OnLoad fills in
 * localized text and the first layout, then hooks resize and visibility events so that layout and
 * text are refreshed later. UpdateLayout stacks the controls down the panel below the image and
 * centres most of them horizontally. The disconnect handler leaves the cloud channel and, when a
 * matching mirror form exists, resets it and switches back to the connect panel.
 */
namespace Zenvitor.ZenbeVex.Controls
{
    using Zenvitor.ZenbeVex.Mirror.CloudLib;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    public class CloudPanel : ContentPanel
    {
        private IContainer components;
        private Label lblCloudMode;
        private Label lblTitle;
        private PictureBox picCloudSuccess;
        private RoundButton btnDisconnect;
        private RtfLabel rtfDuration;

        /// <summary>
        /// InitializeComponent must run first because LoadVisualStyle writes to the controls it
        /// creates.
        /// </summary>
        public CloudPanel()
        {
            this.InitializeComponent();
            this.LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.OnLanguageChanged();
            this.rtfDuration.SetDisable();
            
            // Positions are computed from the current Width, so they must be recomputed on each
            // resize.
            this.SizeChanged += (a, d) =>
            {
                this.UpdateLayout();
            };
            
            // Each time the panel is shown, the device name and minutes are read again, so the
            // text matches the values at that moment. A title wider than the panel falls back to
            // 14pt bold and is pinned near the left edge.
            VisibleChanged += (a, d) =>
            {
                if (this.Visible)
                {
                    BehaviorData.AddCount("expose_mirrorSuccess", 1);
                    this.lblTitle.Text = LangEx.Get("ConnectedWith").Replace("[#Phone#]", CloudServiceMgr.ConnectDeviceName);
                    this.lblTitle.Left = (this.Width - this.lblTitle.Width) / 2;
                    this.SetDurationModeText();
                    this.rtfDuration.Left = (this.Width - this.rtfDuration.Width) / 2;
                    if (this.lblTitle.Width > this.Width)
                    {
                        this.lblTitle.Font = Fonts.Font14Bold;
                        this.lblTitle.Left = DpiHelper.GetScaledValue(8, ScaleXY.X);
                    }
                }
            };
            // A radius of half the height gives the button fully rounded ends.
            this.btnDisconnect.SetRadius(this.btnDisconnect.Height/2f);
        }

        private void btnDisconnect_RegionClick(object sender, EventArgs e)
        {
            CloudServiceMgr.WXAgoraLeaveChannel();
            // The cloud connect form is hidden whether or not a mirror form is found. The flag
            // reset, panel switch, window restore and click count happen only when one is found.
            MirrorForm existMirrorForm = MirrorFormsMgr.GetExistMirrorForm(0xfffffffffffffffc);
            if (existMirrorForm != null)
            {
                existMirrorForm.IsCloud = false;
                MirrorFormsMgr.ResetToFreeForm(existMirrorForm);
                base.OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 2);
                existMirrorForm.WindowState = FormWindowState.Normal;
                BehaviorData.AddCount("click_mirrorSuccess_cutLink", 1);
            }

            ConnectControlPanel.CloudConnectForm.Hide();
        }

        private void LoadVisualStyle()
        {
            this.lblTitle.Font = Fonts.Font16Bold;
            this.lblCloudMode.Font = Fonts.Font14Bold;
            this.rtfDuration.Font = Fonts.Font14;
            this.lblTitle.ForeColor = this.lblCloudMode.ForeColor = Color.Black;
            // The maximum width comes from the panel width at construction time, minus 30 before
            // scaling.
            this.lblTitle.MaximumSize = DpiHelper.GetScaledSize(base.Width - 30, 0x3e8);
            this.rtfDuration.ForeColor = Color.FromArgb(0x42, 0x42, 0x42);
            this.picCloudSuccess.Size = DpiHelper.GetScaledSize(0xe2, 0xba);
            this.picCloudSuccess.SizeMode = PictureBoxSizeMode.Zoom;
            this.picCloudSuccess.Image = ResMgr.Table.CloudSuccess;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();
            this.picCloudSuccess.Left = (base.Width - this.picCloudSuccess.Width) / 2;
            this.lblTitle.Left = (base.Width - this.lblTitle.Width) / 2;
            this.lblTitle.Top = this.picCloudSuccess.Bottom + DpiHelper.GetScaledValue(0x1c, ScaleXY.Y);
            if (this.lblTitle.Width > this.Width)
            {
                this.lblTitle.Font = Fonts.Font14Bold;
                this.lblTitle.Left = DpiHelper.GetScaledValue(8, ScaleXY.X);
            }
            this.lblCloudMode.Left = (this.Width - this.lblCloudMode.Width) / 2;
            this.lblCloudMode.Top = this.lblTitle.Bottom + DpiHelper.GetScaledValue(0x19, ScaleXY.Y);
            this.rtfDuration.SelectionAlignment = HorizontalAlignment.Center; //设置文字居中
            this.rtfDuration.Left = (base.Width - this.rtfDuration.Width) / 2;
            this.rtfDuration.Top = this.lblCloudMode.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            this.btnDisconnect.Left = DpiHelper.GetScaledValue(0x16, ScaleXY.X);
            // The left offset is mirrored on the right. For example, a 460 px panel with a 22 px
            // offset gives a 416 px button.
            this.btnDisconnect.Width = base.Width - (this.btnDisconnect.Left * 2);
            this.btnDisconnect.Top = this.rtfDuration.Bottom + DpiHelper.GetScaledValue(0x23, ScaleXY.Y);
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
         
            this.lblTitle.Text = LangEx.Get("ConnectedWith").Replace("[#Phone#]", CloudServiceMgr.ConnectDeviceName);
            this.lblCloudMode.Text = LangEx.Get("CloudScreenMode");
            this.btnDisconnect.TextStr = LangEx.Get("DisConnect");
            this.SetDurationModeText();     
            
            this.UpdateLayout();
        }

        /// <summary>
        /// The minutes text is wrapped in '$' and '%' markers, and the markers are removed to find
        /// where it starts and ends. Durations is divided by 60 with integer division, so 330 gives
        /// 5. With label "Time:", "(Time:$5 min%)" loses '$' at index 6. '%' is then found at 11 in
        /// the shorter string, so the selection covers 6 to 11, which is "5 min".
        /// </summary>
        private void SetDurationModeText()
        {
            int num = -1;
            int num2 = -1;
            
            string tempStr = (Account.Durations / 60) + LangEx.Get("RamainMinute");
            string modeText = "(" + LangEx.Get("ScreenDuration") + "$" + tempStr + "%)";
            num = modeText.IndexOf('$');
            if (num > 0)
            {
                modeText = modeText.Remove(num, 1);
            }
            num2 = modeText.IndexOf('%');
            if (num2 > 0)
            {
                modeText = modeText.Remove(num2, 1);
            }
            this.rtfDuration.Text = modeText;
            // num2 > num + 1 ensures the highlighted range holds at least one character before the
            // selection is coloured.
            if ((num > 0) && ((num2 > 0) && (num2 > (num + 1))))
            {
                this.rtfDuration.Select(num, num2 - num);
                this.rtfDuration.SelectionColor = Color.FromArgb(0x0d, 0x83, 0xfb);
                this.rtfDuration.SelectionFont = Fonts.Font14;
                this.rtfDuration.DeselectAll();
            }
            this.rtfDuration.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }

        /// <summary>
        /// Releases the components container, if one exists, before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These are designer positions and sizes. UpdateLayout replaces most of the positions once
        /// the panel loads or is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.lblCloudMode = new Label();
            this.btnDisconnect = new RoundButton();
            this.picCloudSuccess = new PictureBox();
            this.rtfDuration = new RtfLabel();
            ((ISupportInitialize)this.picCloudSuccess).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(166, 308);
            this.lblTitle.Margin = new Padding(2, 0, 2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(127, 15);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "Connect Success";
            // 
            // lblCloudMode
            // 
            this.lblCloudMode.AutoSize = true;
            this.lblCloudMode.Location = new Point(168, 350);
            this.lblCloudMode.Margin = new Padding(2, 0, 2, 0);
            this.lblCloudMode.Name = "lblCloudMode";
            this.lblCloudMode.Size = new Size(143, 15);
            this.lblCloudMode.TabIndex = 3;
            this.lblCloudMode.Text = "Cloud Screen Mode";
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.AutoWidth = false;
            this.btnDisconnect.BackColor = Color.Transparent;
            this.btnDisconnect.ColorStyle = RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnDisconnect.CustomFont = false;
            this.btnDisconnect.DownImage = null;
            this.btnDisconnect.Font = new Font("Arial", 9f);
            this.btnDisconnect.HoverImage = null;
            this.btnDisconnect.HPadding = 37;
            this.btnDisconnect.ImageSize = new Size(0, 0);
            this.btnDisconnect.Location = new Point(120, 452);
            this.btnDisconnect.Margin = new Padding(5, 5, 5, 5);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.NormalImage = null;
            this.btnDisconnect.Size = new Size(261, 56);
            this.btnDisconnect.TabIndex = 5;
            this.btnDisconnect.TextStr = "Disconnect";
            this.btnDisconnect.RegionClick += new EventHandler(this.btnDisconnect_RegionClick);
            // 
            // picCloudSuccess
            // 
            this.picCloudSuccess.Location = new Point(30, 30);
            this.picCloudSuccess.Margin = new Padding(2);
            this.picCloudSuccess.Name = "picCloudSuccess";
            this.picCloudSuccess.Size = new Size(226, 186);
            this.picCloudSuccess.TabIndex = 1;
            this.picCloudSuccess.TabStop = false;
            // 
            // rtfDuration
            // 
            this.rtfDuration.BackColor = Color.White;
            this.rtfDuration.BorderStyle = BorderStyle.None;
            this.rtfDuration.Cursor = Cursors.Arrow;
            this.rtfDuration.Enabled = false;
            this.rtfDuration.Location = new Point(120, 384);
            this.rtfDuration.Margin = new Padding(4);
            this.rtfDuration.Name = "rtfDuration";
            this.rtfDuration.ReadOnly = true;
            this.rtfDuration.ScrollBars = RichTextBoxScrollBars.None;
            this.rtfDuration.Size = new Size(276, 35);
            this.rtfDuration.TabIndex = 6;
            this.rtfDuration.Text = "Durations";
            // 
            // CloudPanel
            // 
            this.AutoScaleDimensions = new SizeF(120f, 120f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.rtfDuration);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.lblCloudMode);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picCloudSuccess);
            this.Margin = new Padding(0);
            this.Name = "CloudPanel";
            this.Size = new Size(460, 625);
            this.Controls.SetChildIndex(this.picCloudSuccess, 0);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.lblCloudMode, 0);
            this.Controls.SetChildIndex(this.btnDisconnect, 0);
            this.Controls.SetChildIndex(this.rtfDuration, 0);
            ((ISupportInitialize)this.picCloudSuccess).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
