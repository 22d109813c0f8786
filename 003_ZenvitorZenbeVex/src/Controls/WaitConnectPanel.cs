/*
 * Shows a connection request with Allow and Refuse buttons and counts down from waitSeconds on a
 * one-second WinForms timer. Allow stops the count and calls AllowConnect on the owning content
 * form. A Refuse click and a count reaching zero both go through Refuse, which stops the timer and
 * calls RefuseConnect. The caller sets the device and direction with SetDeviceName and then calls
 * StartWaiting; hiding the panel or calling ClearUp stops the count without an answer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Asks whether a device may cast to this computer (toType 0) or view this computer (toType
    /// 1). Without an answer the request is refused after the time the remote service waits.
    /// </summary>
    public class WaitConnectPanel : ContentPanel
    {
        /// <summary>
        /// Seconds until an unanswered request is refused; the remote service gives up after 25.
        /// </summary>
        private const int waitSeconds = 25;

        private Label lblTitle;
        private RoundButton btnAllow;
        private RoundButton btnRefuse;
        private Timer timer;
        private string deviceName;
        private int toType;
        /// <summary>
        /// The number shown on the Refuse button; only StartWaiting sets it and only the timer's
        /// Tick lowers it.
        /// </summary>
        private int secondsLeft;

        public WaitConnectPanel()
        {
            lblTitle = new Label
            {
                AutoSize = true,
                Font = Fonts.Font16,
                ForeColor = Color.FromArgb(68, 68, 68),
                TextAlign = ContentAlignment.TopCenter,
            };
            btnAllow = new RoundButton
            {
                ColorStyle = RoundButton.ButtonColorStyle.SolidBlue,
                Font = Fonts.Font14,
                Size = DpiHelper.GetScaledSize(110, 32),
                BackColor = Color.Transparent,
            };
            btnRefuse = new RoundButton
            {
                ColorStyle = RoundButton.ButtonColorStyle.HollowedGray,
                Font = Fonts.Font14,
                Size = DpiHelper.GetScaledSize(110, 32),
                BackColor = Color.Transparent,
            };
            // A WinForms timer, so Tick runs on the UI thread and may change the controls
            // directly.
            timer = new Timer { Interval = 1000 };

            btnAllow.RegionClick += (o, e) =>
            {
                timer.Stop();
                OwnerContentForm?.AllowConnect();
            };
            btnRefuse.RegionClick += (o, e) => Refuse();
            timer.Tick += (o, e) =>
            {
                // Starting at 25, ticks 1 to 24 show 24 down to 1 on the button, and tick 25
                // reaches 0 and refuses.
                if (--secondsLeft <= 0)
                {
                    Refuse();
                }
                else
                {
                    UpdateTexts();
                }
            };

            Controls.Add(lblTitle);
            Controls.Add(btnAllow);
            Controls.Add(btnRefuse);
        }

        /// <summary>
        /// The device asking and the direction: 0 casts to this computer, 1 views this computer.
        /// </summary>
        public void SetDeviceName(string deviceName, int toType)
        {
            this.deviceName = deviceName;
            this.toType = toType;
            UpdateTexts();
        }

        /// <summary>
        /// Starts the count after which the request is refused.
        /// </summary>
        public void StartWaiting()
        {
            // The count is set before the timer starts, and the texts are rebuilt after it starts,
            // so Enabled is already true and the button shows the full count at once.
            secondsLeft = waitSeconds;
            timer.Start();
            UpdateTexts();
        }

        public override void UpdateLanguage()
        {
            UpdateTexts();
        }

        public override void ClearUp()
        {
            timer.Stop();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            UpdateTexts();
            SizeChanged += (o, d) => UpdateLayout();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Another page replaced the question: it is no longer waiting for an answer.
            if (!Visible)
            {
                timer.Stop();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is created in code rather than in a components container, so it is
                // disposed here.
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Refuse()
        {
            timer.Stop();
            OwnerContentForm?.RefuseConnect();
        }

        private void UpdateTexts()
        {
            // Any toType other than 0 picks the request-to-phone text; a null device name puts an
            // empty string in place of the marker.
            lblTitle.Text = LangEx.Get(toType == 0 ? "RequestMirrorToPc" : "RequestMirrorToPhone").Replace("[#Phone#]", deviceName ?? "");
            btnAllow.TextStr = LangEx.Get("Allow");
            // The count appears only while the timer runs; texts rebuilt after the timer has
            // stopped show just the word.
            btnRefuse.TextStr = timer.Enabled ? string.Format("{0} ({1})", LangEx.Get("Refuse"), secondsLeft) : LangEx.Get("Refuse");
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            // The title wraps at 280/360 of the panel width, which is 280 pixels on a 360-wide
            // panel, and its top sits a third of the way down.
            lblTitle.MaximumSize = new Size(Width * 280 / 360, 0);
            lblTitle.Location = new Point((Width - lblTitle.Width) / 2, Height / 3);
            int spacing = DpiHelper.GetScaledValue(24, ScaleXY.X);
            btnAllow.UpdateWidth(btnAllow.Height * 3);
            btnRefuse.UpdateWidth(btnAllow.Width);
            int top = lblTitle.Bottom + DpiHelper.GetScaledValue(40, ScaleXY.Y);
            // Refuse goes left and Allow right, each three times Allow's height in width, and the
            // pair is centred: a width of 360, 96-pixel buttons and a spacing of 24 give left =
            // (360 − 216) / 2 = 72.
            int left = (Width - btnAllow.Width - btnRefuse.Width - spacing) / 2;
            btnRefuse.Location = new Point(left, top);
            btnAllow.Location = new Point(btnRefuse.Right + spacing, top);
            ResumeLayout();
        }
    }
}
