using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.WebConnect;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Shows a call, text message or app notification from the cast phone as a card at the
    /// bottom right of the primary screen, without taking the focus. Cards stack upwards; a call
    /// keeps one card that follows its state until the call hangs up, other cards close after
    /// CloseDelay. All methods run on the UI thread.
    /// </summary>
    public class NotificationMessageForm : FloatMessageForm
    {
        private const int CloseDelay = 8000;

        private static readonly List<NotificationMessageForm> forms = new List<NotificationMessageForm>();
        private static readonly Brush nameBrush = new SolidBrush(Color.FromArgb(0x33, 0x33, 0x33));
        private static readonly Brush textBrush = new SolidBrush(Color.FromArgb(0x66, 0x66, 0x66));

        private WebPhoneMessage message;
        private Timer closeTimer;

        public static void ShowNotifyMessage(WebPhoneMessage wpm)
        {
            var form = forms.FirstOrDefault(f => f.message.IsSamePhoneCall(wpm));
            if (wpm.Action == WebPhoneMessage.CALLING && wpm.State == WebPhoneMessage.CallingHangUp)
            {
                form?.DoClose();
                return;
            }

            if (form == null)
            {
                form = new NotificationMessageForm();
                forms.Add(form);
            }
            form.SetMessage(wpm);
            LayoutForms();
            form.ShowNoActive();
        }

        public static void CloseAllNotifyMessages()
        {
            foreach (var form in forms.ToArray())
            {
                form.DoClose();
            }
        }

        /// <summary>
        /// The first card sits in the bottom right corner of the working area, each later one just
        /// above the one before.
        /// </summary>
        private static void LayoutForms()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int gap = DpiHelper.GetScaledValue(10, ScaleXY.Y);
            int bottom = area.Bottom;
            foreach (var form in forms)
            {
                form.Location = new Point(area.Right - form.Width - gap, bottom - form.Height - gap);
                bottom = form.Top;
            }
        }

        private NotificationMessageForm()
        {
            StartPosition = FormStartPosition.Manual;
            closeTimer = new Timer { Interval = CloseDelay };
            closeTimer.Tick += (o, e) => DoClose();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            closeTimer.Dispose();
            forms.Remove(this);
            LayoutForms();
        }

        private void SetMessage(WebPhoneMessage wpm)
        {
            message = wpm;
            // Each new message restarts the close delay; a call card has none.
            closeTimer.Stop();
            if (wpm.Action == WebPhoneMessage.CALLING)
            {
                Title = LangEx.Get("IncomingCall");
                Logo = ResMgr.Table.FloatCallLogo;
            }
            else
            {
                if (wpm.Action == WebPhoneMessage.MSG)
                {
                    Title = LangEx.Get("NewMessage");
                    Logo = ResMgr.Table.FloatMessageLogo;
                }
                else
                {
                    Title = wpm.Title;
                    Logo = wpm.LogoImage ?? ResMgr.Table.FloatDefaultLogo;
                }
                closeTimer.Start();
            }
            Invalidate();
        }

        /// <summary>
        /// Below the header: the caller's name (or number) and, for a call, its ringing or
        /// answered mark; then the message text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (message == null)
            {
                return;
            }

            int pad = DpiHelper.GetScaledValue(14, ScaleXY.X);
            int lineHeight = DpiHelper.GetScaledValue(24, ScaleXY.Y);
            int top = HeaderHeight + DpiHelper.GetScaledValue(10, ScaleXY.Y);
            string name = string.IsNullOrEmpty(message.Name) ? message.PhoneNum : message.Name;
            if (message.Action != WebPhoneMessage.NOTIFICATION)
            {
                e.Graphics.DrawString(name ?? "", Fonts.Font14Bold, nameBrush, new RectangleF(pad, top, Width - pad * 2, lineHeight), StrFormat.VCenteredHLeft);
                top += lineHeight;
            }

            if (message.Action == WebPhoneMessage.CALLING)
            {
                Image status = message.State == WebPhoneMessage.CallingOffHook ? ResMgr.Table.FloatCallStatusOn : ResMgr.Table.FloatCallStatusRing;
                Size statusSize = DpiHelper.GetScaledSize(16, 16);
                e.Graphics.DrawImage(status, new Rectangle(pad, top + (lineHeight - statusSize.Height) / 2, statusSize.Width, statusSize.Height));
                e.Graphics.DrawString(message.PhoneNum ?? "", Fonts.Font12, textBrush, new RectangleF(pad + statusSize.Width + pad / 2, top, Width - pad * 3, lineHeight), StrFormat.VCenteredHLeft);
            }
            else
            {
                e.Graphics.DrawString(message.Message ?? "", Fonts.Font12, textBrush, new RectangleF(pad, top, Width - pad * 2, Height - top - pad));
            }
        }
    }
}
