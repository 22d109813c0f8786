/*
 * Third and final TV guide step: an instruction label, an embedded browser showing the local TV
 * guide page, and links back to step 2 or on to the main page. InitGuidePanel stores the guide
 * type and navigates the browser. The back link passes that type with step 2 to
 * OnGuideOperatorSteps, and the main-page link passes it to OnGuideOperatorCompleted. Text is
 * refreshed on load, on visibility change and through UpdateLanguage, and each refresh recomputes
 * the layout.
 */
using Zenvitor;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Tv指引(第三步)
    /// </summary>
    public class TvGuidePanel3 : BaseGuidePanel
    {
        private IContainer components;
        /// <summary>
        /// 第三步操作说明
        /// </summary>
        private Label lblThirdStep;
        /// <summary>
        /// 返回上一步
        /// </summary>
        private LinkLabel lnkLastStep;
        /// <summary>
        /// 进入主界面
        /// </summary>
        private LinkLabel lnkMainPage;
        /// <summary>
        /// 浏览器,加载电视指引页面
        /// </summary>
        WebBrowerEx browserTv;

        /// <summary>
        /// Tv指引(第三步)
        /// </summary>
        public TvGuidePanel3()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            OnLanguageChanged();
        }

        void LoadVisualStyles()
        {
            lblThirdStep.Font = Fonts.Font14Bold;
            lnkLastStep.Font = lnkMainPage.Font = Fonts.Font14;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (a, d) => UpdateLayout();
            VisibleChanged += (a, d) => OnLanguageChanged();
        }

        /// <summary>
        /// 初始化电视指引界面
        /// </summary>
        /// <param name="type"></param>
        public override void InitGuidePanel(GuideType type)
        {
            // Each call navigates again, so the guide page reloads every time the panel is
            // initialised.
            BaseGuideType = type;
            //获取指引URL
            browserTv.Navigate(Urls.GetLocalGuideUrl("tv"));
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkLastStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //打开上一步
            OnGuideOperatorSteps(BaseGuideType, 2);
        }

        /// <summary>
        /// 进入主界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkMainPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //引导操作完成,打开主界面
            OnGuideOperatorCompleted(BaseGuideType);
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // Caps the autosized label's width so long text wraps; a height of 0 sets no height
            // limit. The width leaves no right margin.
            lblThirdStep.MaximumSize = new Size(this.Width - lblThirdStep.Left, 0);
            browserTv.Left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            browserTv.Width = this.Width - browserTv.Left * 2;
            // Placed 22 scaled pixels below the label, so the browser moves when wrapped text
            // makes the label taller.
            browserTv.Top = lblThirdStep.Bottom + DpiHelper.GetScaledValue(22, ScaleXY.Y);

            lnkLastStep.Left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            lnkLastStep.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lnkMainPage.Left = this.Width - lnkMainPage.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkMainPage.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);

            // Must run after lnkLastStep.Top is set. Example at 96 DPI: Height 500 gives a link
            // Top of 468; with the label bottom at 92 the height is 468 - 92 - 30 = 346, leaving 8
            // pixels above the links.
            browserTv.Height = lnkLastStep.Top - lblThirdStep.Bottom - DpiHelper.GetScaledValue(30, ScaleXY.Y);

            ResumeLayout();
        }

        /// <summary>
        /// Language条目更新
        /// </summary>
        void OnLanguageChanged()
        {
            // The step number is prefixed to the translated text, not stored in the translation.
            lblThirdStep.Text = "3." + LangEx.Get("TVThirdStep");
            lnkLastStep.Text = LangEx.Get("LastStep");
            lnkMainPage.Text = LangEx.Get("EnterMainPage");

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
            this.lblThirdStep = new System.Windows.Forms.Label();
            this.lnkLastStep = new System.Windows.Forms.LinkLabel();
            this.lnkMainPage = new System.Windows.Forms.LinkLabel();
            this.browserTv = new Zenvitor.ZenbeVex.Controls.WebBrowerEx();
            this.SuspendLayout();
            // 
            // lblThirdStep
            // 
            this.lblThirdStep.AutoSize = true;
            this.lblThirdStep.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblThirdStep.Location = new System.Drawing.Point(24, 80);
            this.lblThirdStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblThirdStep.Name = "lblThirdStep";
            this.lblThirdStep.Size = new System.Drawing.Size(83, 12);
            this.lblThirdStep.TabIndex = 2;
            this.lblThirdStep.Text = "TV Third Step";
            // 
            // lnkLastStep
            // 
            this.lnkLastStep.AutoSize = true;
            this.lnkLastStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLastStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lnkLastStep.Location = new System.Drawing.Point(17, 466);
            this.lnkLastStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkLastStep.Name = "lnkLastStep";
            this.lnkLastStep.Size = new System.Drawing.Size(59, 12);
            this.lnkLastStep.TabIndex = 4;
            this.lnkLastStep.TabStop = true;
            this.lnkLastStep.Text = "Last Step";
            this.lnkLastStep.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkLastStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastStep_LinkClicked);
            // 
            // lnkMainPage
            // 
            this.lnkMainPage.AutoSize = true;
            this.lnkMainPage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkMainPage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkMainPage.Location = new System.Drawing.Point(230, 466);
            this.lnkMainPage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkMainPage.Name = "lnkMainPage";
            this.lnkMainPage.Size = new System.Drawing.Size(89, 12);
            this.lnkMainPage.TabIndex = 5;
            this.lnkMainPage.TabStop = true;
            this.lnkMainPage.Text = "Enter MainPage";
            this.lnkMainPage.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkMainPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkMainPage_LinkClicked);
            // 
            // browserTv
            // 
            this.browserTv.IsWebBrowserContextMenuEnabled = false;
            this.browserTv.Location = new System.Drawing.Point(34, 98);
            this.browserTv.Margin = new System.Windows.Forms.Padding(2);
            this.browserTv.MinimumSize = new System.Drawing.Size(15, 16);
            this.browserTv.Name = "browserTv";
            this.browserTv.Size = new System.Drawing.Size(286, 333);
            this.browserTv.TabIndex = 6;
            // 
            // TvGuidePanel3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.browserTv);
            this.Controls.Add(this.lnkMainPage);
            this.Controls.Add(this.lnkLastStep);
            this.Controls.Add(this.lblThirdStep);
            this.Name = "TvGuidePanel3";
            this.Controls.SetChildIndex(this.lblThirdStep, 0);
            this.Controls.SetChildIndex(this.lnkLastStep, 0);
            this.Controls.SetChildIndex(this.lnkMainPage, 0);
            this.Controls.SetChildIndex(this.browserTv, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
