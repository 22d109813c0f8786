/*
 * Shows a popup with an icon, a bold message and two rounded buttons, laid out like the buy
 * prompt, that only reports a choice. Texts come from LangEx on load, followed by a layout pass
 * that also runs on every resize. The left button sets DialogResult to Cancel and the right one
 * sets it to OK. This closes a modally shown form and leaves the action to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;

namespace Zenvitor.ZenbeVex
{
    public class CloudFirstTipForm : PopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private Label lblFirstUse;
        private RoundButton btnNotUse;
        private RoundButton btnNowUse;

        public CloudFirstTipForm()
        {
            InitializeComponent();
            this.LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            this.SizeChanged += (a, d) =>
            {
                UpdateLayout();
            };
        }

        private void btnNowBuy_RegionClick(object sender, EventArgs e)
        {
            // Attached to btnNowUse's RegionClick in InitializeComponent, despite its name.
            this.DialogResult = DialogResult.OK;
        }

        private void btnNotUse_RegionClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void LoadVisualStyle()
        {
            this.lblFirstUse.Font = Fonts.Font14Bold;
            this.lblFirstUse.ForeColor = Color.Black;
            this.btnNotUse.Font = this.btnNowUse.Font = Fonts.Font14;

            // The MaximumSize width makes the AutoSize label wrap long text. It is computed once,
            // from the width the form has at construction.
            this.lblFirstUse.MaximumSize = new Size(this.Width - DpiHelper.GetScaledValue(20, ScaleXY.X), 100);
            this.HideCloseButton = true;
            this.pictureBox1.Image = ResMgr.Table.Prompt;

        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            this.pictureBox1.Left = (this.Width - this.pictureBox1.Width) / 2;
            this.lblFirstUse.Left = (this.Width - this.lblFirstUse.Width) / 2;
            this.lblFirstUse.Top = this.pictureBox1.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);

            // Buttons sit 45 scaled pixels above the form's bottom edge. This is measured from
            // Height, so they follow resizes.
            this.btnNotUse.Top = this.btnNowUse.Top = this.Height - DpiHelper.GetScaledValue(45, ScaleXY.Y);
            this.btnNotUse.Width = this.btnNowUse.Width = DpiHelper.GetScaledValue(105, ScaleXY.X);

            this.btnNotUse.Left = (this.Width - (btnNotUse.Width * 2 + DpiHelper.GetScaledValue(15, ScaleXY.X)))/2;
            this.btnNowUse.Left = this.btnNotUse.Right + DpiHelper.GetScaledValue(15, ScaleXY.X);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.lblFirstUse.Text =  LangEx.Get("CloudExperience");
            this.btnNotUse.TextStr = LangEx.Get("NotAvailable");
            this.btnNowUse.TextStr = LangEx.Get("NowExperience");
            // Layout runs after the texts because the label's centred position depends on its new
            // width.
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
            this.btnNowUse = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnNotUse = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.lblFirstUse = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNowUse
            // 
            this.btnNowUse.AutoWidth = false;
            this.btnNowUse.BackColor = System.Drawing.Color.Transparent;
            this.btnNowUse.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnNowUse.CustomFont = false;
            this.btnNowUse.DownImage = null;
            this.btnNowUse.Font = new System.Drawing.Font("Arial", 9F);
            this.btnNowUse.HoverImage = null;
            this.btnNowUse.HPadding = 30;
            this.btnNowUse.ImageSize = new System.Drawing.Size(0, 0);
            this.btnNowUse.Location = new System.Drawing.Point(161, 132);
            this.btnNowUse.Name = "btnNowUse";
            this.btnNowUse.NormalImage = null;
            this.btnNowUse.Size = new System.Drawing.Size(95, 30);
            this.btnNowUse.TabIndex = 3;
            this.btnNowUse.TextStr = "Now Use";
            this.btnNowUse.RegionClick += new System.EventHandler(this.btnNowBuy_RegionClick);
            // 
            // btnNotUse
            // 
            this.btnNotUse.AutoWidth = false;
            this.btnNotUse.BackColor = System.Drawing.Color.Transparent;
            this.btnNotUse.CustomFont = false;
            this.btnNotUse.DownImage = null;
            this.btnNotUse.Font = new System.Drawing.Font("Arial", 9F);
            this.btnNotUse.HoverImage = null;
            this.btnNotUse.HPadding = 30;
            this.btnNotUse.ImageSize = new System.Drawing.Size(0, 0);
            this.btnNotUse.Location = new System.Drawing.Point(30, 132);
            this.btnNotUse.Name = "btnNotUse";
            this.btnNotUse.NormalImage = null;
            this.btnNotUse.Size = new System.Drawing.Size(95, 30);
            this.btnNotUse.TabIndex = 2;
            this.btnNotUse.TextStr = "Not Use";
            this.btnNotUse.RegionClick += new System.EventHandler(this.btnNotUse_RegionClick);
            // 
            // lblFirstUse
            // 
            this.lblFirstUse.AutoSize = true;
            this.lblFirstUse.Location = new System.Drawing.Point(77, 65);
            this.lblFirstUse.Name = "lblFirstUse";
            this.lblFirstUse.Size = new System.Drawing.Size(125, 12);
            this.lblFirstUse.TabIndex = 1;
            this.lblFirstUse.Text = "First And Use Screen";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(104, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 34);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // CloudFirstTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.btnNowUse);
            this.Controls.Add(this.btnNotUse);
            this.Controls.Add(this.lblFirstUse);
            this.Controls.Add(this.pictureBox1);
            this.Name = "CloudFirstTipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CloudFirstTipForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
