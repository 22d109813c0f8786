using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The tools page the toolbar's gift button opens over the content, with a back button that
    /// closes it again.
    /// </summary>
    public class GiftsPanel : ContentPanel
    {
        private static readonly int titleHeight = DpiHelper.GetScaledValue(84, ScaleXY.Y);

        private ImageButton btnBack;
        private string titleText;

        public GiftsPanel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            btnBack = new ImageButton
            {
                BackColor = Color.Transparent,
                Location = DpiHelper.GetScaledPoint(16, 28),
                Size = DpiHelper.GetScaledSize(28, 28),
                ImageSize = DpiHelper.GetScaledSize(20, 20),
            };
            btnBack.SetImages(ResMgr.Table.SetBackNormal, ResMgr.Table.SetBackHover, ResMgr.Table.SetBackDown);
            btnBack.Click += (o, e) => OwnerContentForm?.ShowExtPanel(MirrorContentForm.PanelIndex.Gifts, false);
            Controls.Add(btnBack);
        }

        public override void UpdateLanguage()
        {
            titleText = LangEx.Get("Tools");
            Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateLanguage();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(titleText))
            {
                e.Graphics.DrawString(titleText, Fonts.Font18, Brushes.White, new Rectangle(0, 0, Width, titleHeight), StrFormat.BothCentered);
            }
        }
    }
}
