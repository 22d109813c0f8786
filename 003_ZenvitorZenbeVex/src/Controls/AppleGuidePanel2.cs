/*
 * Second page of the Apple connection guide, built like the Android second page. It has a styled
 * instruction, a network info panel filled by InitGuidePanel, and back and forward links that call
 * OnGuideOperatorSteps with steps 2 and 4. Text and layout are rebuilt on load, on each visibility
 * change and on UpdateLanguage, while resizes redo layout only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// OSX连接向导，第二步
    /// </summary>
    public partial class AppleGuidePanel2 : BaseGuidePanel
    {
        public AppleGuidePanel2()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            OnLanguageChanged();
        }

        private void LoadVisualStyle()
        {
            lblSecondStep.Font = Fonts.Font14Bold;
            lblSecondStep.ForeColor = Color.Black;
            lnkLastStep.Font = lnkNextStep.Font = Fonts.Font14;
            netPanel.Font = Fonts.Font14;
        }

        /// <summary>
        /// 控件加载完后的处理事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            this.SizeChanged += (a, d) => { UpdateLayout(); };
            // VisibleChanged reruns OnLanguageChanged, so the localized strings and layout are
            // refreshed whenever the panel is shown or hidden.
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
        /// 跳转到上一步连接方式
        /// </summary>
        private void lnkLastStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 2);
        }

        /// <summary>
        /// 跳转到下一步连接方式
        /// </summary>
        private void lnkNextStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 4);
        }

        /// <summary>
        /// 更新布局
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();

            netPanel.Left = DpiHelper.GetScaledValue(12, ScaleXY.X);
            // The margins are mirrored here too: a scaled 12 on a 340-wide panel leaves netPanel
            // 316 wide.
            netPanel.Width = Width - netPanel.Left * 2;
            // netPanel is placed from lblSecondStep.Bottom, so the label's size must be settled
            // first. SetModeText does this before layout runs.
            netPanel.Top = lblSecondStep.Bottom + DpiHelper.GetScaledValue(18, ScaleXY.Y);

            lnkLastStep.Left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            lnkLastStep.Top = Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lnkNextStep.Left = Width - lnkNextStep.Width - DpiHelper.GetScaledValue(12, ScaleXY.X);
            lnkNextStep.Top = Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lblSecondStep.Width = Width - lblSecondStep.Left * 2;

            ResumeLayout();
        }

        /// <summary>
        /// 语言变化时进行的操作
        /// </summary>
        private void OnLanguageChanged()
        {
            lnkLastStep.Text = LangEx.Get("LastStep");
            lnkNextStep.Text = LangEx.Get("ConnectNextStep");
            SetModeText();
            UpdateLayout();
        }

        /// <summary>
        /// 设置第二步文本
        /// </summary>
        private void SetModeText()
        {
            int a = -1, d = -1;
            string e = "2." + LangEx.Get("SecondStep");
            // The text between '$' and '%' is highlighted in Font16Bold, and both markers are
            // removed. d is found after the '$' is gone, so for "2.Set $Wi-Fi% on", a = 6, the
            // cleaned text is "2.Set Wi-Fi on", d = 11, and Select(6, 5) covers "Wi-Fi".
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
            // Text is assigned before selecting because the indices refer to the cleaned string.
            this.lblSecondStep.Text = e;
            // There is no emphasis unless both markers exist, '%' comes after '$', and at least
            // two characters lie between them.
            if (a > 0 && d > 0 && d > a + 1)
            {
                this.lblSecondStep.Select(a, d - a);
                this.lblSecondStep.SelectionColor = Color.Black;
                this.lblSecondStep.SelectionFont = Fonts.Font16Bold;
                this.lblSecondStep.DeselectAll();
            }
            this.lblSecondStep.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
        }
    }
}
