using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The mirror page: holds the control the engines render into (type 0 the iOS display, type 1
    /// the Android one), the watermark of an unregistered copy, and its free mirroring time: the
    /// shared NotVipMirrorTipForm counts it down and the mirror is disconnected when it runs out.
    /// </summary>
    public class MirrorShowPanel : ContentPanel
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(MirrorShowPanel));

        /// <summary>
        /// Free mirroring time of an unregistered copy, in seconds (as for DLNA).
        /// </summary>
        private const int defaultTimeOut = 600;

        private readonly Control[] renderWindows = new Control[2];
        private Control currentRenderWindow;
        private PictureBox picWaterMark;
        private bool counting;
        private bool tipHandlersAdded;

        public MirrorShowPanel()
        {
            picWaterMark = new PictureBox
            {
                BackColor = Color.Transparent,
                SizeMode = PictureBoxSizeMode.Zoom,
                Size = DpiHelper.GetScaledSize(120, 40),
                Anchor = AnchorStyles.Right | AnchorStyles.Bottom,
                Visible = false,
            };
            Controls.Add(picWaterMark);
        }

        /// <summary>
        /// The render control of a type (0 iOS, 1 Android), created on first request and shown;
        /// -1 gives the one showing (the iOS one if none was asked for yet).
        /// </summary>
        public Control GetImageRenderWindow(int type)
        {
            if (type < 0)
            {
                return currentRenderWindow ?? GetImageRenderWindow(0);
            }
            if (renderWindows[type] == null)
            {
                Control window = CreateRenderWindow(type);
                window.Dock = DockStyle.Fill;
                Controls.Add(window);
                renderWindows[type] = window;
            }

            if (currentRenderWindow != renderWindows[type])
            {
                if (currentRenderWindow != null)
                {
                    currentRenderWindow.Visible = false;
                }
                currentRenderWindow = renderWindows[type];
                currentRenderWindow.Visible = true;
                picWaterMark.BringToFront();
            }
            return currentRenderWindow;
        }

        /// <summary>
        /// Shows the watermark while the copy is not registered for mirroring without it.
        /// </summary>
        public void SetWaterMarkVisible()
        {
            bool show = !RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorWaterMark);
            if (show)
            {
                picWaterMark.Image = ResMgr.Table.WaterMarkLogo;
                picWaterMark.Location = new Point(Width - picWaterMark.Width - DpiHelper.GetScaledValue(12, ScaleXY.X),
                    Height - picWaterMark.Height - DpiHelper.GetScaledValue(12, ScaleXY.Y));
                picWaterMark.BringToFront();
            }
            picWaterMark.Visible = show;
        }

        /// <summary>
        /// Ends this page's free-time count; the tip hides once no other mirror counts on it.
        /// </summary>
        public void StopDurations()
        {
            if (!counting)
            {
                return;
            }
            counting = false;

            var tip = NotVipMirrorTipForm.GetInstance;
            if (tip.TipFrmList.Remove(MirrorTipType.Mobile) && tip.TipFrmList.Count == 0)
            {
                tip.Hide();
            }
        }

        public override void OnShownTo()
        {
            SetWaterMarkVisible();
            StartDurations();
        }

        public override void ClearUp()
        {
            StopDurations();
            if (tipHandlersAdded)
            {
                NotVipMirrorTipForm.GetInstance.NotifyDisConnectHandle -= OnFreeTimeOut;
                NotVipMirrorTipForm.GetInstance.CloseMirrorTipHandle -= OnTipClosed;
            }
        }

        /// <summary>
        /// Lambdas keep each display type unloaded until a window of that type asks for it.
        /// </summary>
        private static Control CreateRenderWindow(int type)
        {
            Func<Control>[] factories = { () => new DisplayCtrliOS(), () => new DisplayCtrlAndroidOperatable() };
            return factories[type]();
        }

        private void StartDurations()
        {
            if (counting || RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorWaterMark))
            {
                return;
            }
            counting = true;

            var tip = NotVipMirrorTipForm.GetInstance;
            if (!tipHandlersAdded)
            {
                tipHandlersAdded = true;
                tip.NotifyDisConnectHandle += OnFreeTimeOut;
                tip.CloseMirrorTipHandle += OnTipClosed;
            }

            tip.InitDurations(defaultTimeOut, MirrorTipType.Mobile);
            var viableRect = ScreenHelper.GetControlInsideScreenBounds(this, false);
            tip.Left = viableRect.Right - tip.Width + DpiHelper.GetScaledValue(10, ScaleXY.X);
            tip.Top = viableRect.Bottom - tip.Height - DpiHelper.GetScaledValue(30, ScaleXY.Y);
            tip.TopMost = true;
            tip.Show();
        }

        private void OnTipClosed()
        {
            NotVipMirrorTipForm.GetInstance.Hide();
        }

        private void OnFreeTimeOut()
        {
            // Only a page still counting, on a copy still not registered, ends its mirror.
            if (counting && !RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorWaterMark))
            {
                log.Info("Free mirroring time is over, disconnecting.");
                counting = false;
                OwnerContentForm?.DisConnect();
            }
        }
    }
}
