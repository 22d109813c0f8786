/*
 * Shows the third step of the Android guide: a heading, an embedded browser that loads the local
 * Android guide page, and two links at the bottom. InitGuidePanel stores the guide type and starts
 * navigation, and both link handlers pass that stored type back through the base class, either to
 * return to step 2 or to finish the guide. Each time the text is refreshed (on load, on visibility
 * change and through UpdateLanguage), UpdateLayout runs. UpdateLayout also runs on every resize,
 * because the browser's size depends on where the heading and links end up.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class AndroidGuidePanel3 : BaseGuidePanel
    {
        public AndroidGuidePanel3()
        {
            InitializeComponent();
            // The fonts are set here, after InitializeComponent, because the labels must exist
            // before they can be styled.
            LoadVisualStyles();
        }
        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            OnLanguageChanged();
        }
        private void LoadVisualStyles()
        {
            lblThirdStep.Font = Fonts.Font14Bold;
            lnkLastStep.Font = lnkEnterMainPage.Font = Fonts.Font14;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            // The resize handler is attached only after the first layout pass in
            // OnLanguageChanged.
            this.SizeChanged += (a, d) =>
            {
                UpdateLayout();
            };
            this.VisibleChanged += (a, d) =>
            {
                OnLanguageChanged();
            };
        }
        public override void InitGuidePanel(BaseGuidePanel.GuideType type)
        {
            BaseGuideType = type;
            // Both link handlers report BaseGuideType, so this stored value is what they pass on.
            webAndroid.Navigate(Urls.GetLocalGuideUrl("android"));
        }

        private void lnkLastStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 2);
        }

        private void lnkEnterMainPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorCompleted(BaseGuideType);
        }
        
        private void UpdateLayout()
        {
            SuspendLayout();

            // A maximum height of 0 leaves the height unlimited, so the auto-sized heading wraps
            // at the panel's right edge instead of overflowing it.
            lblThirdStep.MaximumSize = new Size(Width - lblThirdStep.Left, 0);
            webAndroid.Left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            // The browser is placed below the heading, so the heading's size must already be
            // settled by this point.
            webAndroid.Top = lblThirdStep.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);
            webAndroid.Width = Width - webAndroid.Left * 2;
            lnkLastStep.Left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            lnkLastStep.Top = Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lnkEnterMainPage.Left = Width - lnkEnterMainPage.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkEnterMainPage.Top = Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            // The height is computed last because it depends on lnkLastStep.Top. For example, with
            // Height 500, a heading bottom of 95 and scaled values of 32 and 30, the link sits at
            // 468 and the browser gets 468 - 95 - 30 = 343.
            webAndroid.Height = lnkLastStep.Top - lblThirdStep.Bottom - DpiHelper.GetScaledValue(30, ScaleXY.Y);

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblThirdStep.Text = "3." + LangEx.Get("ThirdStep");
            lnkLastStep.Text = LangEx.Get("LastStep");
            lnkEnterMainPage.Text = LangEx.Get("EnterMainPage");
            // New text changes the size of the auto-sized labels, so positions are recomputed
            // afterwards.
            UpdateLayout();
        }
    }
}
