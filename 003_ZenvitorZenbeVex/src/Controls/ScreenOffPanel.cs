/*
 * Shows a centred tip and a purchase button over the panel. The button's click passes the owning
 * form to the account purchase flow, opened at its checkout page. UpdateLanguage fills both texts
 * when the panel loads and whenever the language changes. Each fill and each resize re-runs
 * UpdateLayout, which places the tip a third of the way down and the button under it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Covers the mirror while the phone screen is off on a copy that may not mirror with the
    /// screen off, and offers the membership that allows it.
    /// </summary>
    public class ScreenOffPanel : ContentPanel
    {
        private Label lblTip;
        private RoundButton btnBuy;

        public ScreenOffPanel()
        {
            lblTip = new Label
            {
                AutoSize = true,
                Font = Fonts.Font16,
                ForeColor = Color.White,
                BackColor = Color.Transparent,
                TextAlign = ContentAlignment.TopCenter,
            };
            btnBuy = new RoundButton
            {
                ColorStyle = RoundButton.ButtonColorStyle.SolidOrange,
                Font = Fonts.Font14,
                Size = DpiHelper.GetScaledSize(120, 32),
                HPadding = DpiHelper.GetScaledValue(30, ScaleXY.X),
                BackColor = Color.Transparent,
            };
            // FindForm gives the form that currently holds the panel, looked up at click time; the
            // page enum is passed as its int value.
            btnBuy.RegionClick += (o, e) => Account.PurchaseInSoftware(FindForm(), (int)AccountPage.CheckOut);
            Controls.Add(lblTip);
            Controls.Add(btnBuy);
        }

        public override void UpdateLanguage()
        {
            lblTip.Text = LangEx.Get("ScreenOffTip");
            btnBuy.TextStr = LangEx.Get("NowGradeVIP");
            UpdateLayout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateLanguage();
            // This is subscribed after the first layout has run, so resizes before load do no
            // layout.
            SizeChanged += (o, d) => UpdateLayout();
        }

        private void UpdateLayout()
        {
            // Suspending layout keeps the label's size change and both moves from each causing a
            // layout pass.
            SuspendLayout();
            // The tip wraps at 256/360 of the panel width, e.g. 512 pixels on a 720-wide panel; a
            // height of 0 leaves the height unlimited.
            lblTip.MaximumSize = new Size(Width * 256 / 360, 0);
            // Centring reads the width that AutoSize gives the label under the new limit.
            lblTip.Location = new Point((Width - lblTip.Width) / 2, Height / 3);
            // The button width follows its current text and must be set before the centring below
            // reads it.
            btnBuy.UpdateWidth();
            btnBuy.Location = new Point((Width - btnBuy.Width) / 2, lblTip.Bottom + DpiHelper.GetScaledValue(36, ScaleXY.Y));
            ResumeLayout();
        }
    }
}
