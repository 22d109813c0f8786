/*
 * A two-tab connection panel: a strip drawn across the top holds WiFi on the left (index 0) and
 * USB on the right (index 1), and the three child controls are docked to fill the area below it.
 * Clicking the unselected half starts a timer that slides the blue underline across; only on the
 * last tick does SelectedIndex change, which swaps which child is visible. wifiSubPageIndex
 * remembers whether the WiFi tab was showing the LAN page (0) or the cloud page (2), so returning
 * to WiFi restores it. Cloud mirroring events from CloudServiceMgr show or hide a shared tip form
 * and reset the cloud mirror window, and account events update CloudServiceMgr.UserLoginStatus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using log4net;
using Zenvitor.Utils.Record;

namespace Zenvitor.ZenbeVex.Controls
{
    public partial class ConnectControlPanel : ContentPanel
    {
        /// <summary>
        /// Static, so every panel instance shares one tip form; it is created on the first
        /// ShowCloudConnectStatus call and then reused, and its handlers are attached only at
        /// creation.
        /// </summary>
        public static CloudNotifyTipForm CloudConnectForm = null;

        /// <summary>
        /// Key used to look up the cloud mirror window in MirrorFormsMgr.
        /// </summary>
        private const ulong CloudSharedScreenId = Constants.CLOUD_SESSION_ID;

        /// <summary>
        /// hspacing is the inset at each end of the tab strip; topHeight is the strip's height and
        /// also the panel's top padding, so docked children start below it.
        /// </summary>
        private static readonly int hspacing = DpiHelper.GetScaledValue(6, ScaleXY.X);
        private static readonly int topHeight = DpiHelper.GetScaledValue(40, ScaleXY.Y);
        /// <summary>
        /// Static brushes and pens are shared by all instances and are not disposed here.
        /// </summary>
        private static readonly Brush highlightBrush = new SolidBrush(Color.FromArgb(0x0D, 0x83, 0xFB));
        private static readonly Brush normalBrush = new SolidBrush(Color.FromArgb(0x68, 0x68, 0x68));
        private static readonly Pen highlightPen = new Pen(Color.FromArgb(0x0D, 0x83, 0xFB), DpiHelper.GetScaledValue(2f, ScaleXY.Y));
        private static readonly Pen normalPen = new Pen(Color.FromArgb(0xEE, 0xEE, 0xEE), DpiHelper.GetScaledValue(2f, ScaleXY.Y));
        private static readonly StringFormat titleStrFormat;
        private readonly ILog log = LogManager.GetLogger(typeof(ConnectControlPanel));

        /// <summary>
        /// 0 selects the LAN page and 2 the cloud page; OnSelectedIndexChanged reads it whenever
        /// the WiFi tab becomes selected.
        /// </summary>
        private int wifiSubPageIndex = 0;

        /// <summary>
        /// The setter reacts only to a real change, so assigning the current value does not re-run
        /// the visibility logic; OnLoad therefore calls OnSelectedIndexChanged directly for the
        /// initial state.
        /// </summary>
        private int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (selectedIndex != value)
                {
                    selectedIndex = value;
                    OnSelectedIndexChanged();
                }
            }
        }
        private int selectedIndex = 0;

        /// <summary>
        /// -1 means no tab is hovered; a change repaints only the tab strip, not the children.
        /// </summary>
        private int MouseHoverIndex
        {
            get { return mouseHoverIndex; }
            set
            {
                if (mouseHoverIndex != value)
                {
                    mouseHoverIndex = value;
                    Invalidate(new Rectangle(0, 0, Width, topHeight));
                }
            }
        }
        private int mouseHoverIndex = -1;

        string usbConnectTitle = "USB";
        string wifiConnectTitle = "WiFi";

        /// <summary>
        /// Centred, non-wrapping, unclipped format used for both tab titles.
        /// </summary>
        static ConnectControlPanel()
        {
            titleStrFormat = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip);
            titleStrFormat.Alignment = StringAlignment.Center;
            titleStrFormat.LineAlignment = StringAlignment.Center;
        }

         bool animating = false;
        int animateDirection = 0;
        int animateTickCount = 0;
        /// <summary>
        /// The count runs from 0 toward +10 when sliding to USB, or toward -10 when sliding to
        /// WiFi; at the 10 ms timer interval the slide is nominally about 100 ms.
        /// </summary>
        readonly int animateTickTotal = 10;
        public ConnectControlPanel()
        {
            InitializeComponent();
            // Top padding reserves the tab strip so the Fill-docked children sit beneath it.
            Padding = new Padding(0, topHeight, 0, 0);

            usbConnectCtrl.Dock = wifiLANCtrl.Dock= wifiCloudCtrl.Dock = DockStyle.Fill;
            wifiLANCtrl.Visible = true;
            wifiCloudCtrl.Visible = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Applies the initial tab's visibility, which the SelectedIndex setter would skip
            // because the value has not changed. The cloud page is then hidden explicitly.
            OnSelectedIndexChanged();
            InitCurrentLoginStatus();
            wifiCloudCtrl.Visible = false;

            if (!DesignMode)
            {
                OnLanguageChanged();
            }
            // These are static events, so removing before adding keeps a repeated load from
            // subscribing the same handler twice.
            CloudServiceMgr.MirrorSuccessHandle -= OnMirrorSuccessHandle;
            CloudServiceMgr.MirrorComplatedHandle -= OnMirrorComplatedHandle;

            CloudServiceMgr.MirrorSuccessHandle += OnMirrorSuccessHandle;
            CloudServiceMgr.MirrorComplatedHandle += OnMirrorComplatedHandle;

            Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
        }

        public override void ClearUp() { }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            int hover = -1;
            // Only points inside the strip count; the left half maps to WiFi (0), the right half
            // to USB (1).
            if (e.X >= 0 && e.X < ClientSize.Width && e.Y >= 0 && e.Y < topHeight)
                hover = (e.X < ClientSize.Width / 2) ? 0 : 1;

            MouseHoverIndex = hover;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            MouseHoverIndex = -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (!string.IsNullOrEmpty(this.wifiConnectTitle))
            {
                // A tab is drawn highlighted when it is selected or under the mouse. Icon
                // positions are fixed scaled offsets, not derived from the width.
                Brush brush = (SelectedIndex == 0 || MouseHoverIndex == 0) ? highlightBrush : normalBrush;
                Image img = (SelectedIndex == 0 || MouseHoverIndex == 0) ? ResMgr.Table.WifiHover : ResMgr.Table.WifiNomal;
                int x = DpiHelper.GetScaledValue(58);
                int y = DpiHelper.GetScaledValue(13, ScaleXY.Y);
                int w = DpiHelper.GetScaledValue(21), h = DpiHelper.GetScaledValue(14, ScaleXY.Y);

                Rectangle imgRect = new Rectangle(x, y, w, h);

                e.Graphics.DrawImage(img, imgRect);
                e.Graphics.DrawString(this.wifiConnectTitle, Fonts.Font14, brush, new Rectangle((hspacing + DpiHelper.GetScaledValue(8)), 0, ClientSize.Width / 2 - hspacing, topHeight), titleStrFormat);
            }

            if (!string.IsNullOrEmpty(this.usbConnectTitle))
            {
                Brush brush = (SelectedIndex == 1 || MouseHoverIndex == 1) ? highlightBrush : normalBrush;
                Image img = (SelectedIndex == 1 || MouseHoverIndex == 1) ? ResMgr.Table.UsbHover : ResMgr.Table.UsbNomal;
                int x = DpiHelper.GetScaledValue(228);
                int y = DpiHelper.GetScaledValue(13, ScaleXY.Y);
                int w = DpiHelper.GetScaledValue(16), h = DpiHelper.GetScaledValue(15, ScaleXY.Y);

                Rectangle imgRect = new Rectangle(x, y, w, h);

                e.Graphics.DrawImage(img, imgRect);
                e.Graphics.DrawString(usbConnectTitle, Fonts.Font14, brush, new Rectangle(ClientSize.Width / 2, 0, ClientSize.Width / 2 - hspacing, topHeight), titleStrFormat);
            }

            // At rest, each half of the underline is blue when its tab is selected and grey
            // otherwise.
            if (!animating)
            {
                Pen pen = (SelectedIndex == 0) ? highlightPen : normalPen;
                float penWidth = pen.Width;
                e.Graphics.DrawLine(pen, hspacing, topHeight - penWidth, ClientSize.Width / 2, topHeight - penWidth);
                pen = (SelectedIndex == 1) ? highlightPen : normalPen;
                penWidth = pen.Width;
                e.Graphics.DrawLine(pen, ClientSize.Width / 2, topHeight - penWidth, Width - 1 - hspacing, topHeight - penWidth);
            }
            else
            {
                float nPenWidth = normalPen.Width;
                float halfWidth = (float)ClientSize.Width / 2;
                float halfLineWidth = halfWidth - hspacing;

                // While animating, a full grey line is drawn first and a blue segment half a line
                // long slides over it. Example with width 450 and hspacing 6: halfWidth 225,
                // halfLineWidth 219; count +5 gives x = 6 + 21.9 × 5 = 115.5, and count -5 gives
                // 225 - 109.5 = 115.5, so both directions pass the same midpoint.
                e.Graphics.DrawLine(normalPen, hspacing, topHeight - nPenWidth, Width - 1 - hspacing, topHeight - nPenWidth);

                float animateX = (animateTickCount > 0) ? 0 + hspacing + halfLineWidth / animateTickTotal * animateTickCount : halfWidth + halfLineWidth / animateTickTotal * animateTickCount;
                float animateY = topHeight - nPenWidth;
                e.Graphics.DrawLine(highlightPen, animateX, animateY, animateX + halfLineWidth, animateY);
            }

        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // A click starts a slide only on the unselected half and only when no slide is
            // running; the hspacing margins at both ends are ignored.
            if (e.Y > 0 && e.Y < topHeight)
            {
                if (e.X > hspacing && e.X < ClientSize.Width / 2 && SelectedIndex == 1 && !animating)
                {
                    StartAnimate(0);
                }
                else if (e.X >= ClientSize.Width / 2 && e.X < ClientSize.Width - hspacing && SelectedIndex == 0 && !animating)
                {
                    StartAnimate(1);
                }
            }
        }

        private void StartAnimate(int direction)
        {
            // Ignores requests while a slide is already running and accepts only directions 0 and
            // 1.
            if (!animating && direction >= 0 && direction < 2)
            {
                animating = true;
                animateDirection = direction;
                animateTickCount = 0;
                animateTimer.Start();
            }
        }

        void animateTimer_Tick(object sender, EventArgs e)
        {
            animateTickCount += (animateDirection == 1) ? 1 : -1;

            // Once the count reaches ±10 the timer stops and SelectedIndex changes, which swaps
            // the children and repaints the whole panel.
            if (animateTickCount >= animateTickTotal || animateTickCount <= -animateTickTotal)
            {
                animateTimer.Stop();
                animating = false;

                SelectedIndex = animateDirection > 0 ? 1 : 0;
            }
            else
            {
                // Intermediate ticks repaint only a thin band at the bottom of the strip where the
                // underline is drawn.
                int animateHeight = DpiHelper.GetScaledValue(4, ScaleXY.Y);
                Invalidate(new Rectangle(0, topHeight - animateHeight + 1, Width, animateHeight));
            }
        }

        void OnMirrorSuccessHandle()
        {
            // Marshalled onto the UI thread: shows the tip, stops the cloud control's loading
            // state and switches the owner form to the cloud screen panel.
            this.SafeInvokeCallback(() =>
            {
                ShowCloudConnectStatus();

                wifiCloudCtrl.NotifyCancelLoading(false);
                OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.CloudScreenPanel, -1, -1);
            });
        }

        /// <summary>
        /// On first use this creates the tip form and attaches its close and buy handlers. These
        /// capture the panel instance that created it.
        /// </summary>
        void ShowCloudConnectStatus()
        {
            if (CloudConnectForm == null)
            {
                CloudConnectForm = new CloudNotifyTipForm();
                CloudConnectForm.CloseClick += tipForm =>
                {
                    // Closing the tip leaves the channel and, if a cloud mirror window exists,
                    // returns it to a free form and shows this panel's WiFi cloud page (0, 2).
                    CloudServiceMgr.WXAgoraLeaveChannel();
                    MirrorForm form = MirrorFormsMgr.GetExistMirrorForm(CloudSharedScreenId);

                    if (form != null)
                    {
                        form.IsCloud = false;
                        MirrorFormsMgr.ResetToFreeForm(form);
                        (Parent as MirrorContentForm).ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 2);
                        form.WindowState = FormWindowState.Normal;
                        BehaviorData.AddCount("click_statusBar_cutLink", 1);
                    }

                    CloudConnectForm.Hide();
                };

                CloudConnectForm.NotifyBuyHandle += () =>
                {
                    using (var cloudForm = new CloudBuyTipFrom { Height = DpiHelper.GetScaledValue(170, ScaleXY.Y) })
                    {
                        if (cloudForm.ShowDialog(this) == DialogResult.OK)
                        {
                            Account.PurchaseInSoftware(FindForm(), 0);
                        }
                    }
                };
            }
            // Places the tip near the bottom-right of the screen area containing this control, 8
            // scaled pixels right of the edge and 30 up from the bottom.
            Rectangle rcRange = ScreenHelper.GetControlInsideScreenBounds(this, false);

            CloudConnectForm.Left = rcRange.Right - CloudConnectForm.Width + DpiHelper.GetScaledValue(8, ScaleXY.X);
            CloudConnectForm.Top = rcRange.Bottom - CloudConnectForm.Height - DpiHelper.GetScaledValue(30, ScaleXY.Y);
            CloudConnectForm.Show();
        }

        void OnMirrorComplatedHandle()
        {
            // Does the same reset as the tip's close handler, without leaving the channel, then
            // hides the tip if it was ever created.
            this.SafeInvokeCallback(() =>
            {
                MirrorForm form = MirrorFormsMgr.GetExistMirrorForm(CloudSharedScreenId);

                if (form != null)
                {
                    form.IsCloud = false;
                    MirrorFormsMgr.ResetToFreeForm(form);
                    (Parent as MirrorContentForm).ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 2);
                    form.WindowState = FormWindowState.Normal;
                    BehaviorData.AddCount("click_statusBar_cutLink", 1);
                }

                if (CloudConnectForm != null)
                {
                    CloudConnectForm.Hide();
                }
            });
        }

        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            // pageIndex 0 selects WiFi, with subPageIndex 2 meaning the cloud page and anything
            // else LAN; pageIndex 1 passes the sub page to the USB control before selecting it.
            // Other page indexes are ignored.
            if (pageIndex == 0)
            {
                // This may run OnSelectedIndexChanged with the old wifiSubPageIndex, so the
                // visibility is set again just below.
                SelectedIndex = 0;

                wifiCloudCtrl.Visible = (subPageIndex == 2);
                wifiLANCtrl.Visible = !wifiCloudCtrl.Visible;

                wifiSubPageIndex = subPageIndex;
            }
            else if (pageIndex == 1)
            {
                usbConnectCtrl.ShowPage(subPageIndex);

                SelectedIndex = 1;
            }
        }

        public override void UpdateLanguage()
        {
            usbConnectCtrl.UpdateLanguage();
            wifiLANCtrl.UpdateLanguage();
            wifiCloudCtrl.UpdateLanguage();

            OnLanguageChanged();
        }

        void  OnSelectedIndexChanged()
        {
            usbConnectCtrl.Visible = (SelectedIndex == 1);

            // The USB tab shows only the USB control; the WiFi tab shows exactly one of the LAN
            // and cloud pages.
            if (!usbConnectCtrl.Visible)
            {
                wifiCloudCtrl.Visible = (wifiSubPageIndex == 2);
                wifiLANCtrl.Visible = !wifiCloudCtrl.Visible;
            }
            else
            {
                wifiLANCtrl.Visible = false;
                wifiCloudCtrl.Visible = false;
            }

            Invalidate();
        }

        /// <summary>
        /// The titles are fixed strings, so a language change only needs a repaint of the strip.
        /// </summary>
        void  OnLanguageChanged()
        {
            Invalidate();
        }

        void InitCurrentLoginStatus()
        {
            // A logged-in user who is activated or holds a registered licence is VIP, and any
            // other logged-in user gets BuyStatus. A user who is not logged in gets LoginStatus.
            if (Account.IsLogged)
            {
                CloudServiceMgr.UserLoginStatus = Account.IsActived || RegisterMgr.IsLicenseRegistered
                    ? CloudServiceMgr.CloudLoginStatus.VIPStatus
                    : CloudServiceMgr.CloudLoginStatus.BuyStatus;
            }
            else
            {
                CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.LoginStatus;
            }
        }

        void  wifiLANCtrl_CloudConnectEventHandle(object sender, EventArgs e)
        {
            this.wifiLANCtrl.Visible = false;
            BehaviorData.AddCount("click_localMirror_enterCloudmirror", 1);

            // Only VIP users reach the cloud page; other users are sent to the cloud login panel,
            // and wifiSubPageIndex is left unchanged.
            if (CloudServiceMgr.UserLoginStatus == CloudServiceMgr.CloudLoginStatus.VIPStatus)
            {
                this.wifiCloudCtrl.Visible = true;
                this.wifiSubPageIndex = 2;
            }
            else
            {
                this.wifiCloudCtrl.Visible = false;
                this.OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.CloudLoginPanel, -1, -1);
            }
        }

        void OnRegisterStatusMightChanged(object sender, System.EventArgs e)
        {
            // Unlike InitCurrentLoginStatus, activation or a registered licence gives VIP even
            // when the user is not logged in.
            if (Account.IsActived || RegisterMgr.IsLicenseRegistered)
            {
                CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.VIPStatus;
                return;
            }

            CloudServiceMgr.UserLoginStatus = Account.IsLogged
                ? CloudServiceMgr.CloudLoginStatus.BuyStatus
                : CloudServiceMgr.CloudLoginStatus.LoginStatus;

            // A user who is not VIP is sent to the login panel, except while the LAN page is
            // showing, when there is no owner form, or while mirroring is active.
            if (wifiLANCtrl.Visible == true && wifiCloudCtrl.Visible == false)
            {
                return;
            }
            if (OwnerContentForm == null)
            {
                return;
            }
            if (OwnerContentForm?.Mirroring ?? false)
            {
                return;
            }
            OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.CloudLoginPanel, -1, -1);
        }

        void wifiCloudCtrl_LANConnectEventHandle(object sender, EventArgs e)
        {
            // Returning to LAN also resets the remembered sub page, so the WiFi tab reopens on
            // LAN.
            this.wifiLANCtrl.Visible = true;
            this.wifiCloudCtrl.Visible = false;
            this.wifiSubPageIndex = 0;
        }
    }
}
