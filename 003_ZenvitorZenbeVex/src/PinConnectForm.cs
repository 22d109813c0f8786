/*
 * A modal popup where the user types a PIN to connect to a remote device; ShowForm builds it,
 * picks its start position, shows it modally and disposes it. Typing enables Connect, and a click
 * sets the connecting flag, locks the input and starts RemoteLib.ConnectServerByPin. From load
 * until close the form listens to RemoteServiceMgr.DeviceConnect and, when present, the owner
 * mirror form's ConnectedChanged. A successful connection closes it, a failed one while connecting
 * unlocks the input, and the connecting flag decides which tip OnLanguageChanged shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Mirror;
using log4net;

namespace Zenvitor.ZenbeVex
{
    public partial class PinConnectForm : PopupForm
    {
        private static Pen picBorderPen = new Pen(Color.FromArgb(0xEE, 0xEE, 0xEE));
        /// <summary>
        /// 中心窗口，用于定位显示
        /// </summary>
        public static void ShowForm(Form owner, Point centerPoint)
        {
            PinConnectForm form = new PinConnectForm();
            form.Owner = owner;
            // The mirror form is kept only when the owner is a MirrorContentForm; otherwise it
            // stays null and OnLoad skips the ConnectedChanged subscription.
            form.ownerMirrorForm = owner as MirrorContentForm != null ? (owner as MirrorContentForm).ParentMirrorForm : null;
            // Point.Empty means no center was given; any other point switches to manual placement
            // through StartCenterPoint.
            if (centerPoint != Point.Empty)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.StartCenterPoint = centerPoint;
            }
            else if (form.Owner == null || !form.Owner.Visible || form.Owner.WindowState == FormWindowState.Minimized)
            {
                // A missing, hidden or minimized owner gives no usable area to center on, so the
                // screen center is used.
                form.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                form.StartPosition = FormStartPosition.CenterParent;
            }

            // ShowDialog blocks until the form closes, so Dispose runs only after closing.
            form.ShowDialog();
            form.Dispose();
        }

        private ILog log = LogManager.GetLogger(typeof(PinConnectForm));

        /// <summary>
        /// True from a Connect click until a failure report; it selects the tip text and gates the
        /// failure branch.
        /// </summary>
        private bool connecting = false;
        private MirrorForm ownerMirrorForm;

        private PinConnectForm()
        {
            InitializeComponent();
            LoadVisualStyles();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                OnLanguageChanged();
                LanguageHelper.LanguageChanged += OnLanguageChanged;
            }

            // These three handlers are removed in OnClosing; the static events would otherwise
            // keep this form referenced after it is disposed.
            if (ownerMirrorForm != null) ownerMirrorForm.ConnectedChanged += OnMirrorFormConnectedChanged;

            RemoteServiceMgr.DeviceConnect += OnRemoteServiceMgrDeviceConnect;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // A cancelled close leaves the form open, so it must keep listening.
            if (!e.Cancel)
            {
                if (ownerMirrorForm != null) ownerMirrorForm.ConnectedChanged -= OnMirrorFormConnectedChanged;

                RemoteServiceMgr.DeviceConnect -= OnRemoteServiceMgrDeviceConnect;

                LanguageHelper.LanguageChanged -= OnLanguageChanged;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            txtPin.Focus();
        }

        private void OnMirrorFormConnectedChanged(object sender, EventArgs e)
        {
            // The event fires on both connect and disconnect; only a connected state closes the
            // form.
            if (ownerMirrorForm != null && ownerMirrorForm.MirrorConnected)
            {
                this.SafeInvokeCallback(delegate
                {
                    DoClose();
                });
            }
        }

        private void OnRemoteServiceMgrDeviceConnect(bool connected, int type, string deviceName)
        {
            // Any successful connect report closes the form, even if this form did not start it;
            // failure reports while idle are ignored.
            if (connected)
            {
                this.SafeInvokeCallback(delegate
                {
                    DoClose();
                });
            }
            else if (connecting)
            {
                // A failed attempt gives the input back, so another PIN can be tried.
                this.SafeInvokeCallback(delegate
                {
                    connecting = false;
                    txtPin.Enabled = btnConnect.Enabled = true;
                    OnLanguageChanged();
                });
            }
        }

        private void txtPin_TextChanged(object sender, EventArgs e)
        {
            // Only an empty box disables Connect; a PIN of spaces still enables it.
            btnConnect.Enabled = !string.IsNullOrEmpty(txtPin.Text);
        }

        private void btnConnect_RegionClick(object sender, System.EventArgs e)
        {
            string pin = txtPin.Text;
            if (!string.IsNullOrEmpty(pin))
            {
                connecting = true;
                lblTip.Text = LangEx.Get("Connecting") + "...";
                // Input stays disabled while the attempt runs, so the same PIN cannot be sent twice.
                txtPin.Enabled = btnConnect.Enabled = false;

                // No result is read here; the outcome comes back through DeviceConnect.
                RemoteLib.ConnectServerByPin(pin, -1, 1280, 720);

                log.InfoFormat("Connecting by pin: {0}.", pin);
            }
        }

        /// <summary>
        /// 加载UI样式
        /// </summary>
        private void LoadVisualStyles()
        {
            txtPin.Font = Fonts.Font24;
            // A height of 0 sets no height limit, so the auto-sized label wraps at the scaled
            // width.
            lblTip.MaximumSize = DpiHelper.GetScaledSize(220, 0);
        }

        private void UpdateLayout()
        {
            SuspendLayout();

            // At 96 DPI the client width is 260, so centerX is 130, and the 155-wide label gets
            // Left 53.
            var centerX = this.ClientRectangle.Left + this.ClientRectangle.Width / 2;
            lblTip.Left = centerX - lblTip.Width / 2;

            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            this.Text = App.Name;

            btnConnect.Text = LangEx.Get("Connect");
            lblTip.Text = connecting ? LangEx.Get("Connecting") : LangEx.Get("PinConnectTip");
            // The label auto-sizes, so new text changes its width and it must be centered again.
            UpdateLayout();
        }
    }
}
