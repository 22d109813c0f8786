/*
 * Shows which phone drives the PPT presentation, with a Disconnect button and a tip for failed WPS
 * playback. The phone name is read from WebPPTData.Instance when the panel becomes visible and on
 * each tick of a one-second timer that runs only while visible. DeviceName updates the title only
 * when the name changes, and the title update re-centres the controls. The WPSStartPlayingResult
 * subscription made in OnLoad is removed in ClearUp.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.WebConnect;
using log4net;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class PPTPanel : ContentPanel
    {
        private readonly ILog log = LogManager.GetLogger(typeof(PPTPanel));

        private string deviceName;
        private string DeviceName
        {
            get { return deviceName; }
            set
            {
                // The timer sets this every second, so the check keeps unchanged names from
                // rebuilding the title and layout.
                if (deviceName != value)
                {
                    deviceName = value;
                    UpdateTitle();
                }
            }
        }

        public PPTPanel()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            OnLanguageChanged();

            SizeChanged += (sender, args) => { UpdateLayout();};
            if (!DesignMode)
            {
                // Paired with the unsubscribe in ClearUp; ClearUp must run or the static event
                // keeps a reference to this panel.
                PPTHelper.WPSStartPlayingResult += OnWPSStartPlayingResult;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Refreshes at once on showing instead of waiting up to a second for the first tick.
            if (Visible)
            {
                UpdateDevice();
            }

            timerName.Enabled = Visible;
        }

        private void btnDisconnect_RegionClick(object sender, EventArgs e)
        {
            WebPPTData.Instance.Stop();
            OwnerContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, -1, -1);
        }

        public override void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        public override void ClearUp()
        {
            base.ClearUp();
            PPTHelper.WPSStartPlayingResult -= OnWPSStartPlayingResult;
        }

        private void timerName_Tick(object sender, EventArgs e)
        {
            UpdateDevice();
        }

        private void OnWPSStartPlayingResult(bool played)
        {
            // UI changes go through SafeInvokeCallback. A failed start shows the tip and restores
            // and raises the parent mirror form so the user sees it.
            this.SafeInvokeCallback(() =>
            {
                lblWpsTip.Visible = !played;

                if (!played)
                {
                    var form = this.FindForm() as MirrorContentForm;
                    var mirrorForm = form?.ParentMirrorForm;
                    if (mirrorForm != null)
                    {
                        mirrorForm.WindowState = FormWindowState.Normal;
                        mirrorForm.BringToFront();
                    }
                }
            });
        }

        private void UpdateDevice()
        {
            var pptData = WebPPTData.Instance;
            if (pptData == null)
            {
                DeviceName = null;
                return;
            }

            // Falls back to the IP and port when the phone reports no name; an absent WebPPTData
            // clears the title.
            DeviceName = !string.IsNullOrEmpty(pptData.DeviceName) ? pptData.DeviceName : pptData.IPPort;
        }

        private void LoadVisualStyles()
        {
            lblPpt.Font = Fonts.Font40;
            lblTitle.Font = Fonts.Font16;
            lblWpsTip.Font = Fonts.Font14;
            btnDisconnect.Font = Fonts.Font16;
        }

        private void UpdateLayout()
        {
            this.SuspendLayout();

            lblPpt.Left = (Width - lblPpt.Width) / 2;

            btnDisconnect.UpdateWidth();
            btnDisconnect.Left = (Width - btnDisconnect.Width) / 2;

            // Multiplying before dividing keeps the width ratio exact in integers. Width 360 gives
            // 256 and width 450 gives 320.
            lblTitle.MaximumSize = new Size(Width * 256 / 360, 0);
            lblTitle.Left = (Width - lblTitle.Width) / 2;
            lblWpsTip.MaximumSize = lblTitle.MaximumSize;
            lblWpsTip.Location = new Point((Width - lblWpsTip.Width) / 2,
                lblTitle.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.X));

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            btnDisconnect.TextStr = LangEx.Get("DisConnect");
            lblWpsTip.Text = LangEx.Get("WPSFailedTip");

            UpdateTitle();
        }

        private void UpdateTitle()
        {
            if (string.IsNullOrEmpty(DeviceName))
            {
                lblTitle.Text = "";
            }
            else
            {
                // The "[#Phone#]" token in the localized text is replaced by the device name or
                // address.
                lblTitle.Text = LangEx.Get("ConnectedWith").Replace("[#Phone#]", DeviceName);
            }

            UpdateLayout();
        }
    }
}
