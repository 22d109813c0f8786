/*
 * Second step of the TV guide: an instruction text with one emphasised part, a NetInfoPanel, and
 * links back to step 1 and on to step 3. InitGuidePanel stores the guide type and fills the
 * network panel from NetInfoPanel's shared static data. Both links pass that stored type with a
 * step number to OnGuideOperatorSteps. Text is refreshed on load, on every visibility change and
 * through UpdateLanguage, and each refresh ends in UpdateLayout.
 */
using Zenvitor;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Tv指引(第二步)
    /// </summary>
    public class TvGuidePanel2 : BaseGuidePanel
    {
        private IContainer components;
        /// <summary>
        /// 返回上一步
        /// </summary>
        private LinkLabel lnkLastStep;
        /// <summary>
        /// Connect Next Step
        /// </summary>
        private LinkLabel lnkNextStep;
        /// <summary>
        /// 网络信息显示
        /// </summary>
        private NetInfoPanel netPanel;
        /// <summary>
        /// 第二步操作说明
        /// </summary>
        private RtfLabel lblSecondStep;

        /// <summary>
        /// Tv指引(第二步)
        /// </summary>
        public TvGuidePanel2()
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
            lblSecondStep.Font = Fonts.Font14Bold;
            lblSecondStep.ForeColor = Color.Black;
            lnkLastStep.Font = lnkNextStep.Font = Fonts.Font14;
            netPanel.Font = Fonts.Font14;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (a, d) => UpdateLayout();
            VisibleChanged += (a, d) => OnLanguageChanged();
            lblSecondStep.SetDisable();
        }

        /// <summary>
        /// 初始化电视指引界面
        /// </summary>
        /// <param name="type"></param>
        public override void InitGuidePanel(GuideType type)
        {
            BaseGuideType = type;
            // Shows whatever NetInfoPanel.InitNetInfo last stored.
            netPanel.ShowInfo();
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkLastStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //打开上一步
            OnGuideOperatorSteps(BaseGuideType, 1);
        }

        /// <summary>
        /// 第三步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkNextStep_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnGuideOperatorSteps(BaseGuideType, 3);
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            
            netPanel.Left = DpiHelper.GetScaledValue(12, ScaleXY.X);
            netPanel.Width = this.Width - netPanel.Left * 2;
            // Depends on lblSecondStep.Bottom, so it must be recomputed after the instruction text
            // changes.
            netPanel.Top = lblSecondStep.Bottom + DpiHelper.GetScaledValue(18, ScaleXY.Y);

            lnkLastStep.Left = DpiHelper.GetScaledValue(20, ScaleXY.X);
            // Both links sit 32 scaled pixels above the bottom edge: one on the left, one
            // right-aligned with a 10-pixel margin.
            lnkLastStep.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lnkNextStep.Left = this.Width - lnkNextStep.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkNextStep.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);

            // Mirrors the label's left margin on the right side.
            lblSecondStep.Width = this.Width - lblSecondStep.Left * 2;

            ResumeLayout();
        }

        /// <summary>
        /// Language条目更新
        /// </summary>
        void OnLanguageChanged()
        {
            lnkLastStep.Text = LangEx.Get("LastStep");
            lnkNextStep.Text = LangEx.Get("InstallNextStep");
            SetModeText();

            UpdateLayout();
        }

        void SetModeText()
        {
            var idx = -1;
            var idx2 = -1;

            // The first '$' and the first '%' are removed, and the text between them is
            // emphasised. Example: "2.ab$cd%ef" gives idx 4 and "2.abcd%ef", then idx2 6 and
            // "2.abcdef", and Select(4, 2) styles "cd".
            var str = "2." + LangEx.Get("TVSecondStep");
            // The "2." prefix means any '$' is found at index 2 or later, so the idx > 0 test
            // fails only when there is no '$'.
            idx = str.IndexOf('$');
            if(idx > 0)
            {
                str = str.Remove(idx, 1);
            }
            idx2 = str.IndexOf('%');
            if(idx2 > 0)
            {
                str = str.Remove(idx2, 1);
            }
            lblSecondStep.Text = str;
            // Resets the whole text to black before any segment is styled.
            lblSecondStep.ForeColor = Color.Black;

            // Styling needs both markers, with '%' after '$' and at least two characters between
            // them. A one-character segment gives idx2 == idx + 1 and is left plain.
            if (idx > 0 && idx2 > 0 && idx2 > idx + 1)
            {
                lblSecondStep.Select(idx, idx2 - idx);
                lblSecondStep.SelectionColor = Color.Black;
                lblSecondStep.SelectionFont = Fonts.Font16Bold;
                lblSecondStep.DeselectAll();
            }

            lblSecondStep.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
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
            this.lnkLastStep = new System.Windows.Forms.LinkLabel();
            this.lnkNextStep = new System.Windows.Forms.LinkLabel();
            this.netPanel = new Zenvitor.ZenbeVex.Controls.NetInfoPanel();
            this.lblSecondStep = new Zenvitor.ZenbeVex.Controls.RtfLabel();
            this.SuspendLayout();
            // 
            // lnkLastStep
            // 
            this.lnkLastStep.AutoSize = true;
            this.lnkLastStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLastStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lnkLastStep.Location = new System.Drawing.Point(20, 458);
            this.lnkLastStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkLastStep.Name = "lnkLastStep";
            this.lnkLastStep.Size = new System.Drawing.Size(59, 12);
            this.lnkLastStep.TabIndex = 3;
            this.lnkLastStep.TabStop = true;
            this.lnkLastStep.Text = "Last Step";
            this.lnkLastStep.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkLastStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLastStep_LinkClicked);
            // 
            // lnkNextStep
            // 
            this.lnkNextStep.AutoSize = true;
            this.lnkNextStep.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkNextStep.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.Location = new System.Drawing.Point(228, 458);
            this.lnkNextStep.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkNextStep.Name = "lnkNextStep";
            this.lnkNextStep.Size = new System.Drawing.Size(107, 12);
            this.lnkNextStep.TabIndex = 4;
            this.lnkNextStep.TabStop = true;
            this.lnkNextStep.Text = "Connect ,NextStep";
            this.lnkNextStep.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkNextStep.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNextStep_LinkClicked);
            // 
            // netPanel
            // 
            this.netPanel.BackColor = System.Drawing.Color.Transparent;
            this.netPanel.Font = new System.Drawing.Font("Arial", 9F);
            this.netPanel.Location = new System.Drawing.Point(15, 161);
            this.netPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.netPanel.Name = "netPanel";
            this.netPanel.Size = new System.Drawing.Size(320, 238);
            this.netPanel.TabIndex = 5;
            // 
            // lblSecondStep
            // 
            this.lblSecondStep.AutoSize = true;
            this.lblSecondStep.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.lblSecondStep.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblSecondStep.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblSecondStep.Enabled = false;
            this.lblSecondStep.ForeColor = System.Drawing.Color.Black;
            this.lblSecondStep.Location = new System.Drawing.Point(24, 80);
            this.lblSecondStep.Margin = new System.Windows.Forms.Padding(2);
            this.lblSecondStep.Name = "lblSecondStep";
            this.lblSecondStep.ReadOnly = true;
            this.lblSecondStep.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblSecondStep.Size = new System.Drawing.Size(269, 62);
            this.lblSecondStep.TabIndex = 7;
            this.lblSecondStep.Text = "Second Steps";
            // 
            // TvGuidePanel2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblSecondStep);
            this.Controls.Add(this.netPanel);
            this.Controls.Add(this.lnkNextStep);
            this.Controls.Add(this.lnkLastStep);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "TvGuidePanel2";
            this.Controls.SetChildIndex(this.lnkLastStep, 0);
            this.Controls.SetChildIndex(this.lnkNextStep, 0);
            this.Controls.SetChildIndex(this.netPanel, 0);
            this.Controls.SetChildIndex(this.lblSecondStep, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
