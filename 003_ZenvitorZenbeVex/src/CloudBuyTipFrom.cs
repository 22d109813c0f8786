/*
 * Shows a popup with an icon, a bold message and two rounded buttons whose texts come from LangEx
 * when the form loads. The constructor applies fonts, the image and a width cap on the message.
 * OnLoad sets the texts, lays everything out, and runs the layout again on each resize. The left
 * button ends the dialog with Cancel. The right one closes the form, adds one to two behaviour
 * counters, then opens the passport purchase view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;

namespace Zenvitor.ZenbeVex
{
    public class CloudBuyTipFrom : PopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private Label lblBuyScreen;
        private RoundButton btnNotUse;
        private RoundButton btnNowBuy;

        public CloudBuyTipFrom()
        {
            InitializeComponent();
            // Must run after InitializeComponent, since it styles controls created there.
            this.LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Texts are set before the layout because the AutoSize label's width, and so its
            // centred position, depends on the text.
            this.OnLanguageChanged();
            this.SizeChanged += (a, d) =>
            {
                this.UpdateLayout();
            };
        }

        private void btnNotUse_RegionClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnNowUse_RegionClick(object sender, EventArgs e)
        {
            this.Close();
            BehaviorData.AddCount("click_noTimeTips_buyNow", 1);
            BehaviorData.AddCount("expose_buyCloudtimePage", 1);
            Account.CallDisplayPassportPurchase(this.FindForm());
        }

        private void LoadVisualStyle()
        {
            HideCloseButton = true;

            this.lblBuyScreen.Font = Fonts.Font14Bold;
            this.lblBuyScreen.ForeColor = Color.Black;
            this.btnNowBuy.Font = this.btnNotUse.Font = Fonts.Font14;

            // With AutoSize on, a MaximumSize width makes long text wrap. The cap uses the form
            // width at construction time and is not updated on resize.
            this.lblBuyScreen.MaximumSize = new Size(this.Width- DpiHelper.GetScaledValue(20, ScaleXY.X),100);
            this.pictureBox1.Image = ResMgr.Table.Prompt;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            this.pictureBox1.Left = (this.Width - this.pictureBox1.Width) / 2;
            this.lblBuyScreen.Left = (this.Width - this.lblBuyScreen.Width) / 2;
            this.lblBuyScreen.Top = this.pictureBox1.Bottom + DpiHelper.GetScaledValue(10, ScaleXY.Y);

            this.btnNotUse.Width = this.btnNowBuy.Width = DpiHelper.GetScaledValue(105, ScaleXY.X);
            // Centres both buttons plus a 15 gap. Unscaled, a 355 wide form gives (355 - (210 +
            // 15)) / 2 = 65, and the right button starts at 65 + 105 + 15 = 185.
            this.btnNotUse.Left = (this.Width - (btnNotUse.Width * 2 + DpiHelper.GetScaledValue(15, ScaleXY.X)))/2;
            this.btnNowBuy.Left = this.btnNotUse.Right + DpiHelper.GetScaledValue(15, ScaleXY.X);

            this.btnNotUse.Top = this.btnNowBuy.Top = this.Height - DpiHelper.GetScaledValue(45, ScaleXY.Y);
            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.lblBuyScreen.Text = LangEx.Get("CloudBuyUse");
            this.btnNotUse.TextStr = LangEx.Get("NotAvailable");
            this.btnNowBuy.TextStr = LangEx.Get("LoginBuyNow");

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
            this.btnNowBuy = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnNotUse = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.lblBuyScreen = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnNowBuy
            // 
            this.btnNowBuy.AutoWidth = false;
            this.btnNowBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnNowBuy.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidOrange;
            this.btnNowBuy.CustomFont = false;
            this.btnNowBuy.DownImage = null;
            this.btnNowBuy.Font = new System.Drawing.Font("Arial", 9F);
            this.btnNowBuy.HoverImage = null;
            this.btnNowBuy.HPadding = 30;
            this.btnNowBuy.ImageSize = new System.Drawing.Size(0, 0);
            this.btnNowBuy.Location = new System.Drawing.Point(200, 200);
            this.btnNowBuy.Margin = new System.Windows.Forms.Padding(6);
            this.btnNowBuy.Name = "btnNowBuy";
            this.btnNowBuy.NormalImage = null;
            this.btnNowBuy.Size = new System.Drawing.Size(119, 38);
            this.btnNowBuy.TabIndex = 3;
            this.btnNowBuy.TextStr = "Now Buy";
            this.btnNowBuy.RegionClick += new System.EventHandler(this.btnNowUse_RegionClick);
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
            this.btnNotUse.Location = new System.Drawing.Point(34, 200);
            this.btnNotUse.Margin = new System.Windows.Forms.Padding(6);
            this.btnNotUse.Name = "btnNotUse";
            this.btnNotUse.NormalImage = null;
            this.btnNotUse.Size = new System.Drawing.Size(119, 38);
            this.btnNotUse.TabIndex = 2;
            this.btnNotUse.TextStr = "Not Use";
            this.btnNotUse.RegionClick += new System.EventHandler(this.btnNotUse_RegionClick);
            // 
            // lblBuyScreen
            // 
            this.lblBuyScreen.AutoSize = true;
            this.lblBuyScreen.Location = new System.Drawing.Point(132, 108);
            this.lblBuyScreen.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBuyScreen.Name = "lblBuyScreen";
            this.lblBuyScreen.Size = new System.Drawing.Size(151, 15);
            this.lblBuyScreen.TabIndex = 1;
            this.lblBuyScreen.Text = "Buy And Use Screen";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(132, 12);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(42, 42);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // CloudBuyTipFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(355, 328);
            this.Controls.Add(this.btnNowBuy);
            this.Controls.Add(this.btnNotUse);
            this.Controls.Add(this.lblBuyScreen);
            this.Controls.Add(this.pictureBox1);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "CloudBuyTipFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CloudBuyTipFrom";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
