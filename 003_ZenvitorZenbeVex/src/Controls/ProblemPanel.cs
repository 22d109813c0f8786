/*
 * Shows an image, a bold message, a help link and a continue link. The continue link hands control
 * back to the host through CloseContinueEventHandle, while the help link only opens a web address.
 * Strings are set on load, and layout reruns on resize, on every visibility change and after each
 * text update.
 */
using Zenvitor.ZenbeVex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class ProblemPanel : UserControlEx
    {
        public ProblemPanel()
        {
            this.InitializeComponent();
            LoadVisualStyle();
        }

        #region event

        public event EventHandler CloseContinueEventHandle;

        #endregion

        #region load and resize

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (s, a) => { UpdateLayout(); };
            // Layout also reruns on each show and hide, not only on resize.
            this.VisibleChanged += (s, a) => { UpdateLayout(); };

            picProblem.Image = ResMgr.Table.AusEmploy;
            picProblem.SizeMode = PictureBoxSizeMode.Zoom;
        }

        private void LoadVisualStyle()
        {
            lblCloseSoft.Font = Fonts.Font18Bold;
            lnkDetail.Font = lnkContinue.Font = Fonts.Font14;

            lblCloseSoft.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
        }

        #endregion

        #region events

        private void lnkDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the address from Urls.GetAusOccupied through FileManager; no event is raised
            // to the host.
            FileManager.OpenUrl(Urls.GetAusOccupied);
        }

        private void lnkContinue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Subscribers receive the LinkLabel arguments as plain EventArgs.
            CloseContinueEventHandle?.Invoke(sender, e);
        }
        #endregion

        #region update layout and language

        private void UpdateLayout()
        {
            this.SuspendLayout();
            // The image keeps the left set in InitializeComponent (22 before scaling) and gets an
            // equal right margin, so a 338-wide panel gives a width of 294.
            picProblem.Width = this.Width - picProblem.Left * 2;
            picProblem.Height = this.Height / 3;

            lblCloseSoft.Left = (this.Width - lblCloseSoft.Width) / 2;
            lblCloseSoft.Top = picProblem.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            // Pinned 30 from the left when the message is wider than the panel, since centering
            // would give a negative left.
            if (lblCloseSoft.Width > this.Width)
            {
                lblCloseSoft.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }

            lnkDetail.Top = lblCloseSoft.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            lnkDetail.Left = (this.Width - lnkDetail.Width) / 2;

            // Anchors the continue link to the bottom-right corner: 10 from the right edge, with
            // its top 32 above the bottom.
            lnkContinue.Left = this.Width - lnkContinue.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkContinue.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblCloseSoft.Text = LangEx.Get("CloseEmploy");
            lnkDetail.Text = LangEx.Get("LookDetail");
            lnkContinue.Text = LangEx.Get("CloseNext");

            // Called after the texts change because the autosized widths feed the centering.
            UpdateLayout();
        }
        #endregion

        #region designer

        private IContainer components;
        private Label lblCloseSoft;
        private LinkLabel lnkDetail;
        private LinkLabel lnkContinue;
        private PictureBox picProblem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblCloseSoft = new Label();
            this.lnkDetail = new LinkLabel();
            this.lnkContinue = new LinkLabel();
            this.picProblem = new PictureBox();
            ((ISupportInitialize)this.picProblem).BeginInit();
            this.SuspendLayout();
            // 
            // lblCloseSoft
            // 
            this.lblCloseSoft.AutoSize = true;
            this.lblCloseSoft.Location = new Point(41, 281);
            this.lblCloseSoft.Margin = new Padding(2, 0, 2, 0);
            this.lblCloseSoft.Name = "lblCloseSoft";
            this.lblCloseSoft.Size = new Size(287, 12);
            this.lblCloseSoft.TabIndex = 0;
            this.lblCloseSoft.Text = "Screen Service  occupied,Please Close  occupied";
            // 
            // lnkDetail
            // 
            this.lnkDetail.AutoSize = true;
            this.lnkDetail.LinkColor = Color.FromArgb(153, 153, 153);
            this.lnkDetail.Location = new Point(133, 330);
            this.lnkDetail.Margin = new Padding(2, 0, 2, 0);
            this.lnkDetail.Name = "lnkDetail";
            this.lnkDetail.Size = new Size(143, 12);
            this.lnkDetail.TabIndex = 1;
            this.lnkDetail.TabStop = true;
            this.lnkDetail.Text = "Click Detail programme ";
            this.lnkDetail.VisitedLinkColor = Color.FromArgb(153, 153, 153);
            this.lnkDetail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkDetail_LinkClicked);
            // 
            // lnkContinue
            // 
            this.lnkContinue.AutoSize = true;
            this.lnkContinue.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkContinue.LinkColor = Color.FromArgb(13, 132, 251);
            this.lnkContinue.Location = new Point(242, 427);
            this.lnkContinue.Margin = new Padding(2, 0, 2, 0);
            this.lnkContinue.Name = "lnkContinue";
            this.lnkContinue.Size = new Size(53, 12);
            this.lnkContinue.TabIndex = 2;
            this.lnkContinue.TabStop = true;
            this.lnkContinue.Text = "Continue";
            this.lnkContinue.VisitedLinkColor = Color.FromArgb(13, 132, 251);
            this.lnkContinue.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkContinue_LinkClicked);
            // 
            // picProblem
            // 
            this.picProblem.Location = new Point(22, 24);
            this.picProblem.Margin = new Padding(2, 2, 2, 2);
            this.picProblem.Name = "picProblem";
            this.picProblem.Size = new Size(272, 188);
            this.picProblem.SizeMode = PictureBoxSizeMode.Zoom;
            this.picProblem.TabIndex = 3;
            this.picProblem.TabStop = false;
            // 
            // ProblemPanel
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.picProblem);
            this.Controls.Add(this.lnkContinue);
            this.Controls.Add(this.lnkDetail);
            this.Controls.Add(this.lblCloseSoft);
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "ProblemPanel";
            this.Size = new Size(338, 496);
            ((ISupportInitialize)this.picProblem).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
