/*
 * Second page of the Android connection guide. It shows a styled step instruction above a network
 * info panel, with two links that move the guide back or forward. Fonts are set at construction.
 * Text and layout are rebuilt on load, on each visibility change and on UpdateLanguage, and layout
 * alone is redone on every resize. The step number passed to OnGuideOperatorSteps, together with
 * the stored BaseGuideType, decides where the guide goes next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Android连接向导，连接二
    /// </summary>
    public partial class AndroidGuidePanel2 : BaseGuidePanel
    {
        public AndroidGuidePanel2()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            OnLanguageChanged();
        }

        /// <summary>
        /// 设置字体和颜色
        /// </summary>
        private void LoadVisualStyles()
        {
            lblSecondStep.Font = Fonts.Font14Bold;
            lblSecondStep.ForeColor = Color.Black;

            lnkLast.Font = lnkNext.Font = Fonts.Font14;
            netPanel.Font = Fonts.Font14;
        }

        /// <summary>
        /// 加载完成时更新语言和位置
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            // The handlers are attached in OnLoad, so resizes before the first load run no layout.
            // VisibleChanged rereads the localized strings each time the panel is shown or hidden.
            this.SizeChanged += (a, d) => { UpdateLayout(); };
            this.VisibleChanged += (a, d) => { OnLanguageChanged(); };
            lblSecondStep.SetDisable();
        }

        /// <summary>
        /// 供外部调用进行初始化
        /// </summary>
        public override void InitGuidePanel(BaseGuidePanel.GuideType type)
        {
            BaseGuideType = type;
            netPanel.ShowInfo();
        }

        /// <summary>
        /// 回到上一步
        /// </summary>
        private void lnkLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 1);
        }

        /// <summary>
        /// 下一步
        /// </summary>
        private void lnkNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 3);
        }

        /// <summary>
        /// 更新此面板上的控件的位置和大小
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();

            netPanel.Left = DpiHelper.GetScaledValue(12, ScaleXY.X);
            // The left margin is mirrored on the right: if the scaled offset is 12, a 340-wide
            // panel gives netPanel a width of 316.
            netPanel.Width = Width - netPanel.Left * 2;
            netPanel.Top = lblSecondStep.Bottom + DpiHelper.GetScaledValue(18, ScaleXY.Y);

            lnkLast.Left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            lnkLast.Top = Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            // The link is right-aligned from its current width, which follows the text set just
            // before in OnLanguageChanged.
            lnkNext.Left = Width - lnkNext.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkNext.Top = Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lblSecondStep.Width = Width - lblSecondStep.Left * 2;

            ResumeLayout();
        }

        /// <summary>
        /// 语言改变时进行布局更新
        /// </summary>
        private void OnLanguageChanged()
        {
            lnkLast.Text = LangEx.Get("LastStep");
            lnkNext.Text = LangEx.Get("ConnectNextStep");
            SetModeText();
            // Layout runs last because the AutoSize links and label change size with the new text.
            UpdateLayout();
        }

        /// <summary>
        /// 设置第二步文本
        /// </summary>
        private void SetModeText()
        {
            int a = -1, d = -1;
            string e = "2." + LangEx.Get("SecondStep");
            // A '$' and a '%' in the localized string mark a span to emphasise, and the first of
            // each is removed. Index 0 is always '2', so a > 0 simply means found. Because d is
            // searched after the '$' is gone, a..d covers exactly the marked text: "2.Open $App%
            // now" gives a = 7, then d = 10 in "2.Open App% now", and Select(7, 3) picks "App".
            a = e.IndexOf('$');
            if (a > 0)
            {
                e = e.Remove(a, 1);
            }
            d = e.IndexOf('%');
            if (d > 0)
            {
                e = e.Remove(d, 1);
            }
            this.lblSecondStep.Text = e;
            // Styling needs both markers, in order, with at least two characters between them.
            // Otherwise the text is shown plain, with the markers already stripped.
            if (a > 0 && d > 0 && d > a + 1)
            {
                this.lblSecondStep.Select(a, d - a);
                this.lblSecondStep.SelectionColor = Color.Black;
                this.lblSecondStep.SelectionFont = Fonts.Font15Bold;
                this.lblSecondStep.DeselectAll();
            }
            this.lblSecondStep.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }
    }
}
