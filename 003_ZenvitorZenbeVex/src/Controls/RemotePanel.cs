using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Shown while a phone remotely controls this computer: names the phone and offers to end the
    /// session.
    /// </summary>
    public class RemotePanel : ContentPanel
    {
        private Label lblTitle;
        private RoundButton btnDisconnect;

        public RemotePanel()
        {
            lblTitle = new Label
            {
                AutoSize = true,
                Font = Fonts.Font16,
                ForeColor = Color.FromArgb(68, 68, 68),
                TextAlign = ContentAlignment.TopCenter,
            };
            btnDisconnect = new RoundButton
            {
                Font = Fonts.Font16,
                Size = DpiHelper.GetScaledSize(88, 32),
                HPadding = DpiHelper.GetScaledValue(30, ScaleXY.X),
                BackColor = Color.Transparent,
            };
            btnDisconnect.RegionClick += (o, e) => RemoteServiceMgr.DisConnect();
            Controls.Add(lblTitle);
            Controls.Add(btnDisconnect);
        }

        public override void UpdateLanguage()
        {
            btnDisconnect.TextStr = LangEx.Get("DisConnect");
            UpdateTitle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateLanguage();
            SizeChanged += (o, d) => UpdateLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                UpdateTitle();
            }
        }

        private void UpdateTitle()
        {
            string name = RemoteServiceMgr.CurDeviceInfo.NAME;
            lblTitle.Text = string.IsNullOrEmpty(name) ? "" : LangEx.Get("ConnectedWith").Replace("[#Phone#]", name);
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            lblTitle.MaximumSize = new Size(Width * 256 / 360, 0);
            lblTitle.Location = new Point((Width - lblTitle.Width) / 2, Height / 3);
            btnDisconnect.UpdateWidth();
            btnDisconnect.Location = new Point((Width - btnDisconnect.Width) / 2, lblTitle.Bottom + DpiHelper.GetScaledValue(48, ScaleXY.Y));
            ResumeLayout();
        }
    }
}
