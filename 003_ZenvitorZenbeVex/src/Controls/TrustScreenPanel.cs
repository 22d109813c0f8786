/*
 * Shows a trust prompt: OnLoad sets strings and an image, and the picture box's Paint handler
 * draws a heading, body text and two blue option labels over that image. Layout reruns on resize,
 * on each visibility change and after text updates. It stacks two centered labels under the
 * picture and anchors a link at the bottom right. Clicking the link logs a count and raises
 * TrustNextStepEventHandle, and each show logs an exposure count.
 */
using Zenvitor.ZenbeVex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class TrustScreenPanel : UserControlEx
    {
        public TrustScreenPanel()
        {
            this.InitializeComponent();
            LoadVisiualStyle();
        }

        private void LoadVisiualStyle()
        {
            lblOccupied.Font = Fonts.Font18Bold;
            lblWinTrust.Font = lnkNext.Font = Fonts.Font14;

            // Both labels wrap at the width set in InitializeComponent less 30, because this runs
            // from the constructor before any resize.
            lblOccupied.MaximumSize = lblWinTrust.MaximumSize = DpiHelper.GetScaledSize(Width - 30, 0);
        }

        #region event

        public event EventHandler TrustNextStepEventHandle;

        #endregion

        #region load and resize

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (s, a) => { UpdateLayout(); };
            this.VisibleChanged += (s, a) => { UpdateLayout(); };

            picTrustScreen.Image = ResMgr.Table.AusTrust;
            picTrustScreen.SizeMode = PictureBoxSizeMode.Zoom;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                //曝光
                BehaviorData.AddCount("expose_trustPage");
            }
        }

        #endregion

        #region draw

        private void picTrustScreen_Paint(object sender, PaintEventArgs e)
        {
            // Strings are fetched on every paint, so a language change shows up at the next
            // repaint with no other work.
            string isPc = LangEx.Get("IsTrustPC");
            string trustContent = LangEx.Get("TrustContent");
            string trust = LangEx.Get("TrustPC");
            string notTrust = LangEx.Get("NotTrust");

            Graphics g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            Brush brushBlack = new SolidBrush(Color.FromArgb(32, 32, 32));
            Brush brushGray = new SolidBrush(Color.FromArgb(102, 102, 102));
            Brush brushLightBlue = new SolidBrush(Color.FromArgb(13, 132, 251));
            Font font = Fonts.Font14Bold;
            Font fontSmall = Fonts.Font12;
            Font fontBig = Fonts.Font16;

            SizeF isTrustSize = g.MeasureString(isPc, font, 1000, StrFormat.BothCentered);
            // Centered on the panel's width rather than the picture box's, then moved 12 left. The
            // cast applies to the difference before integer division, so with unscaled values a
            // 338 panel and 200-wide text give 69 - 12 = 57.
            int x1 = (int)(Width - isTrustSize.Width) / 2 - DpiHelper.GetScaledValue(12, ScaleXY.X);
            int y1 = DpiHelper.GetScaledValue(40, ScaleXY.Y);
            g.DrawString(isPc, font, brushBlack, new PointF(x1, y1));
            int width = DpiHelper.GetScaledValue(84, ScaleXY.X);
            int x2 = width;
            int y2 = y1 + font.Height + DpiHelper.GetScaledValue(12, ScaleXY.Y);
            int height = DpiHelper.GetScaledValue(165, ScaleXY.X);
            int height2 = DpiHelper.GetScaledValue(100, ScaleXY.Y);
            StringFormat sf = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
            // The body rectangle starts at x2, y2 and is height wide and height2 tall, with height
            // scaled along X.
            RectangleF layoutRect = new RectangleF(x2, y2, height, height2);
            PointF pointStart = new PointF(x2, y2);
            g.DrawString(trustContent, fontSmall, brushGray, layoutRect, sf);

            //绘制操作文字
            SizeF trustSize = g.MeasureString(trust, fontBig, 1000, StrFormat.BothCentered);
            int x = DpiHelper.GetScaledValue(78, ScaleXY.X);
            // Both option labels share this top, 80 below the top of the body text.
            int y = y2 + DpiHelper.GetScaledValue(80, ScaleXY.Y);
            g.DrawString(trust, fontBig, brushLightBlue, new PointF(x, y));

            int x3 = 0;
            // A narrow not-trust label starts 100 right of the trust label and a wider one only
            // 85; with unscaled values x is 78, which gives 178 or 163.
            if (g.MeasureString(notTrust, fontBig, 1000, StrFormat.BothCentered).Width < DpiHelper.GetScaledValue(100, ScaleXY.X))
            {
                x3 = x + DpiHelper.GetScaledValue(100, ScaleXY.X);
            }
            else
            {
                x3 = x + DpiHelper.GetScaledValue(85, ScaleXY.X);
            }
            g.DrawString(notTrust, fontBig, brushLightBlue, new PointF(x3, y));

            // The brushes and format made here are released on each paint; the fonts come from
            // Fonts and are left alone.
            brushBlack.Dispose();
            brushGray.Dispose();
            brushLightBlue.Dispose();
            sf.Dispose();
        }

        #endregion

        #region events

        private void lnkNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The click is logged before the host's handler runs.
            BehaviorData.AddCount("click_trustPage_haveTrust");
            TrustNextStepEventHandle?.Invoke(sender, e);
        }
        #endregion

        #region update layout and language

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Left is not set here, so the picture keeps the left from InitializeComponent and
            // gets the same margin on the right.
            picTrustScreen.Height = this.Height / 3;
            picTrustScreen.Width = this.Width - picTrustScreen.Left * 2;

            lblOccupied.Left = (this.Width - lblOccupied.Width) / 2;
            lblOccupied.Top = picTrustScreen.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            // Each label is pinned 30 from the left when it is wider than the panel, since
            // centering would give a negative left.
            if (lblOccupied.Width > this.Width)
            {
                lblOccupied.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }

            lblWinTrust.Left = (this.Width - lblWinTrust.Width) / 2;
            lblWinTrust.Top = lblOccupied.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            if (lblWinTrust.Width > this.Width)
            {
                lblWinTrust.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }

            // Anchors the link to the bottom-right corner: 10 from the right edge, with its top 32
            // above the bottom.
            lnkNext.Left = this.Width - lnkNext.Width - DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkNext.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblOccupied.Text = LangEx.Get("ClickTrust");
            lblWinTrust.Text = LangEx.Get("TrustWindow");
            lnkNext.Text = LangEx.Get("TrustNextStep");

            UpdateLayout();
        }
        #endregion

        #region designer

        private IContainer components;
        private PictureBox picTrustScreen;
        private Label lblOccupied;
        private LinkLabel lnkNext;
        private Label lblWinTrust;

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
            this.picTrustScreen = new PictureBox();
            this.lblOccupied = new Label();
            this.lnkNext = new LinkLabel();
            this.lblWinTrust = new Label();
            ((ISupportInitialize)this.picTrustScreen).BeginInit();
            this.SuspendLayout();
            // 
            // picTrustScreen
            // 
            this.picTrustScreen.Location = new Point(22, 24);
            this.picTrustScreen.Margin = new Padding(2, 2, 2, 2);
            this.picTrustScreen.Name = "picTrustScreen";
            this.picTrustScreen.Size = new Size(282, 249);
            this.picTrustScreen.SizeMode = PictureBoxSizeMode.Zoom;
            this.picTrustScreen.TabIndex = 7;
            this.picTrustScreen.TabStop = false;
            this.picTrustScreen.Paint += new PaintEventHandler(this.picTrustScreen_Paint);
            // 
            // lblOccupied
            // 
            this.lblOccupied.AutoSize = true;
            this.lblOccupied.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblOccupied.Location = new Point(18, 337);
            this.lblOccupied.Margin = new Padding(2, 0, 2, 0);
            this.lblOccupied.Name = "lblOccupied";
            this.lblOccupied.Size = new Size(313, 12);
            this.lblOccupied.TabIndex = 4;
            this.lblOccupied.Text = "The screen service is occupied, Please Close";
            // 
            // lnkNext
            // 
            this.lnkNext.AutoSize = true;
            this.lnkNext.LinkBehavior = LinkBehavior.HoverUnderline;
            this.lnkNext.LinkColor = Color.FromArgb(13, 132, 251);
            this.lnkNext.Location = new Point(241, 471);
            this.lnkNext.Margin = new Padding(2, 0, 2, 0);
            this.lnkNext.Name = "lnkNext";
            this.lnkNext.Size = new Size(95, 12);
            this.lnkNext.TabIndex = 8;
            this.lnkNext.TabStop = true;
            this.lnkNext.Text = "Trust，Continue";
            this.lnkNext.VisitedLinkColor = Color.FromArgb(13, 132, 251);
            this.lnkNext.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkNext_LinkClicked);
            // 
            // lblWinTrust
            // 
            this.lblWinTrust.AutoSize = true;
            this.lblWinTrust.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblWinTrust.Location = new Point(45, 377);
            this.lblWinTrust.Margin = new Padding(2, 0, 2, 0);
            this.lblWinTrust.Name = "lblWinTrust";
            this.lblWinTrust.Size = new Size(413, 12);
            this.lblWinTrust.TabIndex = 9;
            this.lblWinTrust.Text = " Please re-plug the device if you don't see the window on your phone";
            // 
            // TrustScreenPanel
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblWinTrust);
            this.Controls.Add(this.lnkNext);
            this.Controls.Add(this.picTrustScreen);
            this.Controls.Add(this.lblOccupied);
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "TrustScreenPanel";
            this.Size = new Size(338, 496);
            ((ISupportInitialize)this.picTrustScreen).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
