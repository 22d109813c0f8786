/*
 * Shows a modal-style prompt with an icon, a wrapped title and description, a painted illustration
 * and two buttons, and reports the choice through DialogResult. The constructor builds the
 * controls, then applies fonts and the icon, then fills in localized text and centers the labels.
 * Each button only sets DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class PreciseGameTipForm : PopupForm
    {
        private IContainer components;
        private PictureBox picIcon;
        private Label lblTitle;
        private Label lblDesc;
        private PictureBox picTip;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnOk;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnCancel;

        public PreciseGameTipForm()
        {
            InitializeComponent();
            LoadVisualStyles();
            // Must run after LoadVisualStyles, because the fonts and MaximumSize decide the
            // AutoSize label widths that UpdateLayout centers on.
            OnLanguageChanged();
        }

        private void picTip_Paint(object sender, PaintEventArgs e)
        {
            // The image is stretched over the whole client area first, so the three DPI-scaled
            // strings drawn afterwards appear on top of it.
            e.Graphics.DrawImage(ResMgr.Table.PreciseGame, picTip.ClientRectangle);

            e.Graphics.DrawString(LangEx.Get("Accessibility"), Fonts.Font14, Brushes.White,
                DpiHelper.GetScaledRect(38, 8, 200, 34), StrFormat.VCenteredHLeft);
            e.Graphics.DrawString(LangEx.Get("Service"), Fonts.Font12, Brushes.Black,
                DpiHelper.GetScaledRect(10, 42, 200, 32), StrFormat.VCenteredHLeft);
            e.Graphics.DrawString("ZenbeVex", Fonts.Font14, Brushes.Black,
                DpiHelper.GetScaledRect(10, 74, 200, 38), StrFormat.VCenteredHLeft);
        }

        private void btnOk_RegionClick(object sender, EventArgs e)
        {
            // On a form shown with ShowDialog, setting DialogResult closes it and returns this
            // value.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_RegionClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void LoadVisualStyles()
        {
            picIcon.Image = ResMgr.Table.Information;
            lblTitle.Font = Fonts.Font18Bold;
            lblDesc.Font = Fonts.Font12;
            // A maximum height of 0 means no height limit, so the AutoSize labels wrap at the
            // scaled width of 324 and grow downward.
            lblTitle.MaximumSize = lblDesc.MaximumSize = DpiHelper.GetScaledSize(324, 0);
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            //均水平居中
            lblTitle.Left = (Width - lblTitle.Width) / 2;
            // With a width of 410 and a label width of 299, the left edge is (410-299)/2 = 55 by
            // integer division; the description sits 24 scaled pixels below the title.
            lblDesc.Location = new Point((Width - lblDesc.Width) / 2,
                lblTitle.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y));

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblTitle.Text = LangEx.Get("PreciseGameTip");
            lblDesc.Text = LangEx.Get("PreciseGameTipDesc");
            btnOk.TextStr = LangEx.Get("EnableIt");
            btnCancel.TextStr = LangEx.Get("Cancel");
            // Runs after the texts change so that centering uses the resized AutoSize widths.
            UpdateLayout();
        }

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
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDesc = new System.Windows.Forms.Label();
            this.picTip = new System.Windows.Forms.PictureBox();
            this.btnOk = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnCancel = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            this.SuspendLayout();
            // 
            // picIcon
            // 
            this.picIcon.Location = new System.Drawing.Point(188, 40);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(34, 34);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picIcon.TabIndex = 0;
            this.picIcon.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(105, 88);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(155, 12);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Precise Game detect no on";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(53, 118);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(299, 12);
            this.lblDesc.TabIndex = 2;
            this.lblDesc.Text = "Game keyboard need to open precise game detection";
            this.lblDesc.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picTip
            // 
            this.picTip.Location = new System.Drawing.Point(65, 196);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(280, 186);
            this.picTip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picTip.TabIndex = 3;
            this.picTip.TabStop = false;
            this.picTip.Paint += new System.Windows.Forms.PaintEventHandler(this.picTip_Paint);
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = true;
            this.btnOk.AutoWidth = false;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.CustomFont = false;
            this.btnOk.DownImage = null;
            this.btnOk.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOk.HoverImage = null;
            this.btnOk.HPadding = 30;
            this.btnOk.ImageSize = new System.Drawing.Size(0, 0);
            this.btnOk.Location = new System.Drawing.Point(44, 444);
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalImage = null;
            this.btnOk.Size = new System.Drawing.Size(100, 32);
            this.btnOk.TabIndex = 13;
            this.btnOk.TextStr = "Enable it";
            this.btnOk.RegionClick += new System.EventHandler(this.btnOk_RegionClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.HollowedGray;
            this.btnCancel.CustomFont = false;
            this.btnCancel.DownImage = null;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 10.5F);
            this.btnCancel.HoverImage = null;
            this.btnCancel.HPadding = 30;
            this.btnCancel.ImageSize = new System.Drawing.Size(0, 0);
            this.btnCancel.Location = new System.Drawing.Point(266, 444);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = null;
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.TextStr = "Cancel";
            this.btnCancel.RegionClick += new System.EventHandler(this.btnCancel_RegionClick);
            // 
            // PreciseGameTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(410, 520);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.picTip);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.picIcon);
            this.Name = "PreciseGameTipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
