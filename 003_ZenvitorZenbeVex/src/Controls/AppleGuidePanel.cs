/*
 * First page of the Apple connection guide. Under a title it shows one of two groups: a QR code
 * for downloading the app when App.IsChs is true, or an App Store image with two hint labels
 * otherwise. SetVisibleUI swaps the groups on every visibility change and language update.
 * InitGuidePanel stores the guide type and renders the QR code, and the two bottom links pass that
 * type to OnGuideOperatorSteps with step 1 or 3. Text is set on load and on UpdateLanguage, each
 * time followed by a full layout pass, and layout is redone on resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// OSX连接向导
    /// </summary>
    public partial class AppleGuidePanel : BaseGuidePanel
    {
        public AppleGuidePanel()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            OnLanguageChanged();
            // Visibility is reapplied here too, so the shown group follows App.IsChs after a
            // language switch.
            SetVisibleUI();
        }

        private void LoadVisualStyles()
        {
            lblAppleTitle.Font = Fonts.Font14Bold;
            lblScanCode.Font = lnkNextStep.Font = lnkScreenMirror.Font = lblOpenAppStore.Font = Fonts.Font14;
            lblApowserMirror.Font = Fonts.Font12;
        }

        /// <summary>
        /// 加载完成时进行的操作
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            this.SizeChanged += (a, d) => { UpdateLayout(); };
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            SetVisibleUI();
        }

        /// <summary>
        /// 供外部调用进行初始化
        /// </summary>
        public override void InitGuidePanel(BaseGuidePanel.GuideType type)
        {
            BaseGuideType = type;
            GenerateQRCode();
        }

        /// <summary>
        /// 设置是否可见
        /// </summary>
        private void SetVisibleUI()
        {
            if (App.IsChs)
            {
                lblScanCode.Visible = true;
                picScanCode.Visible = true;
                picAppStore.Visible = false;
                lblOpenAppStore.Visible = false;
                lblApowserMirror.Visible = false;
            }
            else
            {
                lblScanCode.Visible = false;
                picScanCode.Visible = false;
                picAppStore.Visible = true;
                lblOpenAppStore.Visible = true;
                lblApowserMirror.Visible = true;
                // The App Store image is assigned only in this branch, and again each time it
                // runs.
                picAppStore.Image = ResMgr.Table.AppStoreImage;
            }
        }

        /// <summary>
        /// 生成二维码显示
        /// </summary>
        private void GenerateQRCode()
        {
            Image oldImage = picScanCode.Image;
            // The new image is assigned before the old one is disposed, so the PictureBox never
            // holds a disposed image. The first call finds null and disposes nothing.
            picScanCode.Image = QRCodeHelper.GenerateQRCodeImage(Urls.GetAppDownloadAddress);
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// 打开屏幕镜像方式
        /// </summary>
        private void lnkScreenMirror_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 1);
        }

        /// <summary>
        /// 下一步
        /// </summary>
        private void lnkNextStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 3);
        }

        /// <summary>
        /// 更新此面板上的控件的位置和大小
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();
            //需要扫码
            lblScanCode.Left = (Width - lblScanCode.Width) / 2;
            lblScanCode.Top = lblAppleTitle.Bottom + DpiHelper.GetScaledValue(56, ScaleXY.Y);
            // Centering above gives a negative Left when the label is wider than the panel; a
            // 360-wide label on a 300-wide panel gives -30. In that case the label is pinned at a
            // scaled 30 and capped in width. A MaximumSize height of 0 leaves the height
            // unlimited, so the AutoSize label wraps.
            if (lblScanCode.Width > Width)
            {
                lblScanCode.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
                lblScanCode.MaximumSize = new Size(Width - lblScanCode.Left, 0);
            }
            // The QR image is square at half the panel width. A 340-wide panel asks
            // for 170 by 170.
            picScanCode.Size = new Size(Width / 2, Width / 2);
            picScanCode.Left = (Width - picScanCode.Width) / 2;
            picScanCode.Top = lblScanCode.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);
            lnkScreenMirror.Top = Height - DpiHelper.GetScaledValue(42, ScaleXY.Y);
            lnkScreenMirror.Left = DpiHelper.GetScaledValue(24, ScaleXY.X);
            // Each bottom link is capped at about half the panel width, so long translations wrap
            // instead of running into the other link.
            lnkScreenMirror.MaximumSize = new Size(Width / 2 - lnkScreenMirror.Left, 0);

            //App Store
            picAppStore.Left = (Width - picAppStore.Width) / 2;
            // The App Store image takes the slot under lblScanCode even when that label is hidden.
            // Only one of the two groups is visible, and both use the same area.
            picAppStore.Top = lblScanCode.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);

            lblOpenAppStore.Top = picAppStore.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            lblOpenAppStore.Left = (Width - lblOpenAppStore.Width) / 2;

            lblApowserMirror.Top = lblOpenAppStore.Bottom + DpiHelper.GetScaledValue(10, ScaleXY.Y);
            lblApowserMirror.Left = (Width - lblApowserMirror.Width) / 2;

            lnkNextStep.Top = Height - DpiHelper.GetScaledValue(42, ScaleXY.Y);
            lnkNextStep.Left = Width - lnkNextStep.Width - DpiHelper.GetScaledValue(12, ScaleXY.X);
            lnkNextStep.MaximumSize = new Size(Width / 2, 0);
            ResumeLayout();
        }

        /// <summary>
        /// 语言改变时进行的操作
        /// </summary>
        private void OnLanguageChanged()
        {
            lblAppleTitle.Text = "1." + LangEx.Get("FirstStep");
            lblScanCode.Text = LangEx.Get("ScanCodeDownLoad");
            lnkScreenMirror.Text = LangEx.Get("AppleMirrorMode");
            lnkNextStep.Text = LangEx.Get("InstallNextStep");
            lblApowserMirror.Text = LangEx.Get("DownApowserMirror");
            lblOpenAppStore.Text = LangEx.Get("OpenAppStore");
            // Layout follows the text changes because the AutoSize labels are centred on their new
            // widths.
            UpdateLayout();
        }
    }
}
