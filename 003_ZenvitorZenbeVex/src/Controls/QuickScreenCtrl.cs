/*
 * Offers three device choices (Android, Apple and TV) as pictures, plus a help link. Each click
 * adds to a BehaviorData counter and asks the hosting MirrorContentForm to show a panel. Hovering
 * swaps a picture's image and moves it up, and each picture's Paint handler draws a localized
 * caption over it. The texts are refreshed on load, resize and visibility change, and through
 * UpdateLanguage, and each refresh ends in UpdateLayout, which centres the heading, the row of
 * pictures and the link.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.WPF;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class QuickScreenCtrl : UserControl
    {
        private Brush hoverBrush = new SolidBrush(Color.FromArgb(13, 131, 251));
        private Brush nomalBrush = new SolidBrush(Color.FromArgb(102, 102, 102));
        private StringFormat nomalFormat = new StringFormat(StringFormatFlags.NoClip);

        public QuickScreenCtrl()
        {
            InitializeComponent();
            LoadVisualStyle();
            // These drawing objects belong to each instance, so they are released when the control
            // is disposed.
            this.Disposed += (a, d) =>
            {
                hoverBrush.Dispose();
                nomalBrush.Dispose();
                nomalFormat.Dispose();
            };
        }

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            // Resizing reruns the whole text refresh, and with it the layout.
            this.SizeChanged += (a, d) =>
            {
                OnLanguageChanged();
            };
            this.VisibleChanged += (a, d) =>
            {
                OnLanguageChanged();
            };
        }

        private void LoadVisualStyle()
        {
            lblLookTutorial.Font = Fonts.Font14;
            lnkNotFoundPC.Font = Fonts.Font12;

            picAndroid.Image = ResMgr.Table.AndroidNomal;
            picApple.Image = ResMgr.Table.IosNomal;
            picTv.Image = ResMgr.Table.TvNomal;

            lblLookTutorial.ForeColor = Color.FromArgb(102, 102, 102);
            lblLookTutorial.MaximumSize = DpiHelper.GetScaledSize(Width - 30, 0);
        }
        private void lnkNotFoundPC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BehaviorData.AddCount("expose_noMobileDevice", 1);
            // App.IsChs chooses the Chinese or English help panel. If the control is not hosted in
            // a MirrorContentForm, the click only records the count.
            var idx = App.IsChs ? MirrorContentForm.PanelIndex.MobileHelpCN : MirrorContentForm.PanelIndex.MobileHelpEN;
            (FindForm() as MirrorContentForm)?.ShowPanel(idx, -1, -1);
        }
        private void picAndroid_Click(object sender, EventArgs e)
        {
            // The three pictures open the MainGuide panel with 0, 1 and 2 as the second argument,
            // and each passes 1 as the third.
            BehaviorData.AddCount("click_wifiConnection_Android", 1);
            (FindForm() as MirrorContentForm)?.ShowPanel(MirrorContentForm.PanelIndex.MainGuide, 0, 1);
        }
        private void picApple_Click(object sender, EventArgs e)
        {
            BehaviorData.AddCount("click_wifiConnection_iOS", 1);
            (FindForm() as MirrorContentForm)?.ShowPanel(MirrorContentForm.PanelIndex.MainGuide, 1, 1);
        }
        private void picTv_Click(object sender, EventArgs e)
        {
            BehaviorData.AddCount("click_wifiConnection_TV", 1);
            (FindForm() as MirrorContentForm)?.ShowPanel(MirrorContentForm.PanelIndex.MainGuide, 2, 1);
        }
        private void picAndroid_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove fires repeatedly while the pointer is over the picture, and each time it
            // sets the same raised position and hover image. MouseLeave moves the picture back
            // down by 8 scaled units.
            picAndroid.Top = DpiHelper.GetScaledValue(52, ScaleXY.Y);
            picAndroid.Image = ResMgr.Table.AndroidHover;
        }
        private void picAndroid_MouseLeave(object sender, EventArgs e)
        {
            picAndroid.Top = DpiHelper.GetScaledValue(60, ScaleXY.Y);
            picAndroid.Image = ResMgr.Table.AndroidNomal;
        }
        private void picAndroid_Paint(object sender, PaintEventArgs e)
        {
            // The caption is read on every paint, so a language change appears at the next
            // repaint.
            var text = LangEx.Get("Android");
            var g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            var textSize = g.MeasureString(text, Fonts.Font14Bold, 1000, StrFormat.BothCentered).ToSize();
            // Centers the caption within the picture. For example, a width of 126 and a
            // text width of 60 give x = 33.
            int x = (picAndroid.Width - textSize.Width) / 2;
            // The caption's top is a fixed scaled 52 within the picture. It is drawn with a NoClip
            // format so the text is not clipped to a layout rectangle.
            int y = DpiHelper.GetScaledValue(52, ScaleXY.Y);
            g.DrawString(text, Fonts.Font14Bold, hoverBrush, x, y, nomalFormat);
        }
        private void picApple_MouseMove(object sender, MouseEventArgs e)
        {
            picApple.Top = DpiHelper.GetScaledValue(52, ScaleXY.Y);
            picApple.Image = ResMgr.Table.IosHover;
        }
        private void picApple_MouseLeave(object sender, EventArgs e)
        {
            picApple.Top = DpiHelper.GetScaledValue(60, ScaleXY.Y);
            picApple.Image = ResMgr.Table.IosNomal;
        }
        private void picApple_Paint(object sender, PaintEventArgs e)
        {
            var text = LangEx.Get("Apple");
            var g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Same centring and drawing as the Android caption, using the "Apple" text.
            var textSize = g.MeasureString(text, Fonts.Font14Bold, 1000, StrFormat.BothCentered).ToSize();
            int x = (picApple.Width - textSize.Width) / 2;
            int y = DpiHelper.GetScaledValue(52, ScaleXY.Y);
            g.DrawString(text, Fonts.Font14Bold, hoverBrush, x, y, nomalFormat);
        }
        private void picTv_MouseMove(object sender, MouseEventArgs e)
        {
            picTv.Top = DpiHelper.GetScaledValue(52, ScaleXY.Y);
            picTv.Image = ResMgr.Table.TvHover;
        }
        private void picTv_MouseLeave(object sender, EventArgs e)
        {
            picTv.Top = DpiHelper.GetScaledValue(60, ScaleXY.Y);
            picTv.Image = ResMgr.Table.TvNomal;
        }
        private void picTv_Paint(object sender, PaintEventArgs e)
        {
            var text = LangEx.Get("TV");
            var g = e.Graphics;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            // Same centring and drawing as the Android caption, using the "TV" text.
            var textSize = g.MeasureString(text, Fonts.Font14Bold, 1000, StrFormat.BothCentered).ToSize();
            int x = (picTv.Width - textSize.Width) / 2;
            int y = DpiHelper.GetScaledValue(52, ScaleXY.Y);
            g.DrawString(text, Fonts.Font14Bold, hoverBrush, x, y, nomalFormat);
        }
        private void UpdateLayout()
        {
            SuspendLayout();
            // The Left value of 51 first serves as the margin test. For example, with a Width of
            // 289 the room is 289 - 102 = 187, so a 200-wide heading moves to 10, while a narrower
            // one is centred.
            lblLookTutorial.Location = new Point(DpiHelper.GetScaledValue(51, ScaleXY.X), DpiHelper.GetScaledValue(20, ScaleXY.Y));
            if (lblLookTutorial.Width > Width - lblLookTutorial.Left * 2)
                lblLookTutorial.Left = DpiHelper.GetScaledValue(10, ScaleXY.X);
            else
            {
                lblLookTutorial.Left = (Width - lblLookTutorial.Width) / 2;
            }
            // Centres three equal pictures with two gaps. For example, with a width of 420, a
            // picture width of 126 and a scaled gap of 10, picLeft = (420 - 378 - 20) / 2 = 11.
            var picLeft = (Width - picAndroid.Width * 3 - DpiHelper.GetScaledValue(10, ScaleXY.X) * 2) / 2;
            picAndroid.Left = picLeft;
            picApple.Left = picAndroid.Right + DpiHelper.GetScaledValue(10, ScaleXY.X);
            picTv.Left = picApple.Right + DpiHelper.GetScaledValue(10, ScaleXY.X);
            lnkNotFoundPC.Left = (Width - lnkNotFoundPC.Width) / 2;
            // The link sits a scaled 45 above the bottom, so it follows the control's height.
            lnkNotFoundPC.Top = Height - DpiHelper.GetScaledValue(45, ScaleXY.Y);

            ResumeLayout();
        }
        private void OnLanguageChanged()
        {
            lblLookTutorial.Text = LangEx.Get("LookTutorial");
            lnkNotFoundPC.Text = LangEx.Get("NotFoundPC");
            // The new texts resize the auto-sized labels, so the layout runs after them.
            UpdateLayout();
        }
    }
}
