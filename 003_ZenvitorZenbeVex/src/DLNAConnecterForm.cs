/*
 * Hosts a DLNA mirroring view: a borderless form whose full-size panel exposes a native handle,
 * overlaid by a WPF DlnaWindow that is created in OnShown and kept on the form's bounds on every
 * move and resize. The DlnaWindow's minimise, maximise and close events drive the form. Dragging
 * the panel moves the form, and a double click toggles maximised full screen. For accounts without
 * MirrorWaterMark authorization, becoming visible shows the NotVipMirrorTipForm and restarts a
 * one-second counter. The tip's disconnect event closes the form. Closing removes the DLNA entry
 * from the tip's list and hides the tip only when no other entries remain.
 */
using Zenvitor.ZenbeVex.WPF;
using log4net;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class DLNAConnecterForm : BaseForms.BaseForm
    {
        ILog log = LogManager.GetLogger(typeof(DLNAConnecterForm));

        /// <summary>
        /// Null until OnShown creates it, which is why the public refresh and status methods use
        /// null-conditional calls and do nothing before the form is shown.
        /// </summary>
        DlnaWindow dlnaWindow;

        /// <summary>
        /// When true, closing the form also disconnects the DLNA session identified by
        /// DlnaServiceMgr.DlnaUid.
        /// </summary>
        public bool IsCancelDisconnect = false;

        private NotVipMirrorTipForm mirrorTipForm;
        private ulong totalTime = 0;
        private const int defaultTimeOut = 600;//试用时间，单位。秒
        private bool isCurrentMirrorTipFrm = false;  // 是否是当前镜像窗口id的tipfrom
        /// <summary>
        /// Seconds counted by the 1000 ms timer. Reset to 0 whenever the form becomes visible for
        /// an unauthorized account, and again on close.
        /// </summary>
        private int mirrorDurations = 0;

        private bool showTimeForm;

        private System.ComponentModel.IContainer components = null;
        private Panel pnlMirror;
        private Timer timer;

        public bool ShowTimeForm
        {
            get { return showTimeForm; }
            // Acts only on a change. Going from false to true shows the tip. Going to false does
            // nothing here, so callers hide the tip themselves.
            set
            {
                if (showTimeForm != value)
                {
                    showTimeForm = value;
                    if (showTimeForm)
                    {
                        ShowNotVipTimeForm();
                    }
                }
            }
        }

        public IntPtr RenderWindowHandle
        {
            get
            {
                // Reading Handle forces the panel's native window to be created if it does not
                // exist yet.
                return this.pnlMirror.Handle;
            }
        }

        public DLNAConnecterForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 刷新总时长
        /// </summary>
        /// <param name="dlanTime"></param>
        public void RefreshDlnaTotalTime(ulong dlanTime, bool refresh = false)
        {
            // The value is stored even before the overlay exists. InitDlanUIWindow later fetches a
            // fresh total from DlnaLib.
            totalTime = dlanTime;
            dlnaWindow?.InitDlnaWindowData(dlanTime, refresh);
        }

        /// <summary>
        /// 根据播放模式修改界面上的文案
        /// </summary>
        /// <param name="isplay"></param>
        public void UpdatePlayerStatus(int isplay)
        {
            dlnaWindow?.UpdatePlayerStatus(isplay);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DisableUserClose = false;
            this.Text = App.Name;
            // With no usable owner (none, hidden or minimised) the form centres on the current
            // screen; otherwise it centres on its owner.
            if (Owner == null || !Owner.Visible || Owner.WindowState == FormWindowState.Minimized)
            {
                CenterToCurScreen();
            }
            else
            {
                CenterToMyParent();
            }

            // Removed again in Dispose.
            Account.RegisterStatusMightChanged += Account_RegisterStatusMightChanged;
        }

        private void Account_RegisterStatusMightChanged(object o, object s)
        {
            // True only while unauthorized and visible. Assigning true when it is already true
            // does not re-show the tip, because the setter ignores unchanged values.
            ShowTimeForm = !RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorWaterMark) && Visible;

            dlnaWindow?.SetLogoVisible(ShowTimeForm);
            if (ShowTimeForm == false && this.mirrorTipForm != null)
            {
                this.mirrorTipForm?.Hide();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs on both show and hide, but only a show for an unauthorized account shows the
            // tip and restarts counting from zero.
            if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorWaterMark) && this.Visible == true)//不是vip
            {
                ShowTimeForm = true;
                mirrorDurations = 0;
                timer.Start();
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Fixed raw pixel size, applied before the overlay is created so the overlay starts
            // with these bounds.
            ClientSize = new Size(1240, 700);
            InitDlanUIWindow();

            var show = !RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorWaterMark);
            dlnaWindow?.SetLogoVisible(show);
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            if (IsCancelDisconnect)
            {
                DlnaServiceMgr.DisconnectDlna(DlnaServiceMgr.DlnaUid);
            }

            // Remove returns false if no DLNA entry was listed, and then the tip is hidden. If the
            // entry was removed and other entries remain, the method returns early and skips
            // hiding, the duration bucket and the reset.
            if (this.mirrorTipForm != null && this.mirrorTipForm.TipFrmList.Remove(MirrorTipType.DLNA))
            {
                if (this.mirrorTipForm?.TipFrmList.Count > 0)
                {
                    return;
                }
            }

            this.mirrorTipForm?.Hide();

            GetMirrorDurations(mirrorDurations);

            ShowTimeForm = false;
            mirrorDurations = 0;

        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == (char)Keys.Escape)
            {
                if (dlnaWindow?.FullScreen == true)
                {
                    WindowState = FormWindowState.Normal;
                    dlnaWindow.FullScreen = false;
                }
            }
        }

        private void InitDlanUIWindow()
        {
            dlnaWindow = new DlnaWindow();
            // Topmost is copied only once, at creation; later changes to the form's TopMost are
            // not passed on.
            dlnaWindow.SetOwner(this.Handle);
            dlnaWindow.Topmost = this.TopMost;
            dlnaWindow.DlnaMinHandle += (o, e) =>
            {
                this.WindowState = FormWindowState.Minimized;
            };

            dlnaWindow.DlnaMaxHandle += (o, e) =>
            {
                if (this.WindowState == FormWindowState.Normal)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                else if (this.WindowState == FormWindowState.Maximized)
                {
                    // When restoring from maximised, the form is re-centred in the visible screen
                    // area. For example, a 1920 wide area and a 1240 wide form give a left of 340.
                    this.WindowState = FormWindowState.Normal;

                    var viableRect = ScreenHelper.GetControlInsideScreenBounds(this, false);
                    this.Left = viableRect.Left + (viableRect.Width - this.Width) / 2;
                    this.Top = viableRect.Top + (viableRect.Height - this.Height) / 2;
                }
            };

            dlnaWindow.DlnaCloseHandle += (o, e) =>
            {
                this.Close();
            };

            // Bounds are in screen coordinates. The overlay follows them only while it is visible.
            this.LocationChanged += (o, e) =>
            {
                if (dlnaWindow?.IsVisible == true)
                {
                    dlnaWindow.SetBounds(this.Bounds);
                }
            };
            this.SizeChanged += (o, e) =>
            {
                if (dlnaWindow?.IsVisible == true)
                {
                    dlnaWindow.SetBounds(this.Bounds);
                }
            };

            dlnaWindow.SetBounds(this.Bounds);
            // Bounds are set before Show so the overlay appears already aligned, with the total
            // time read directly from DlnaLib.
            RefreshDlnaTotalTime(DlnaLib.WXDLNAGetTotalTime(), false);
            dlnaWindow.Show();
        }

        void ShowNotVipTimeForm()
        {
            if (mirrorTipForm == null)
            {
                // The instance is fetched and its two events are subscribed only on first use, so
                // repeated shows do not add duplicate handlers. Dispose detaches them.
                mirrorTipForm = NotVipMirrorTipForm.GetInstance;
                this.mirrorTipForm.NotifyDisConnectHandle += MirrorTipForm_NotifyDisConnect;
                this.mirrorTipForm.CloseMirrorTipHandle += MirrorTipForm_CloseMirrorTip;
            }

            // Registers a DLNA entry with the 600-second limit. The returned flag is kept in
            // isCurrentMirrorTipFrm.
            isCurrentMirrorTipFrm = this.mirrorTipForm.InitDurations(defaultTimeOut, MirrorTipType.DLNA);
            var viableRect = ScreenHelper.GetControlInsideScreenBounds(this, false);
            // Places the tip at the bottom right of the visible area. A 1920 right edge, a 300
            // wide tip and an unscaled offset of 10 give a left of 1630.
            this.mirrorTipForm.Left = viableRect.Right - this.mirrorTipForm.Width + DpiHelper.GetScaledValue(10, ScaleXY.X);
            this.mirrorTipForm.Top = viableRect.Bottom - this.mirrorTipForm.Height - DpiHelper.GetScaledValue(30, ScaleXY.Y);
            this.mirrorTipForm.TopMost = true;
            this.mirrorTipForm.Show();
        }

        private void MirrorTipForm_NotifyDisConnect()
        {
            // Closes only if the account is still unauthorized; if it was authorized in the
            // meantime, the event is ignored.
            if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirrorWaterMark))
            {
                ShowTimeForm = false;
                timer.Stop();
                this.Close();
            }
        }

        private void MirrorTipForm_CloseMirrorTip()
        {
            this.mirrorTipForm?.Hide();
            // Clearing the flag lets a later visibility change set it to true again and re-show
            // the tip.
            this.ShowTimeForm = false;
        }

        bool mouseDown;
        Point downPoint;
        private void pnlMirror_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Panel-relative coordinates, kept as the drag anchor.
                downPoint = new Point(e.X, e.Y);
                mouseDown = true;
            }
        }

        private void pnlMirror_MouseMove(object sender, MouseEventArgs e)
        {

            if (mouseDown)
            {
                // Moves the form by the pointer's offset from the anchor. A press at (100,50) and
                // a move to (110,45) shift the form by (+10,-5). Because the panel moves with the
                // form, the pointer's panel coordinates then return to the anchor.
                this.Location = new Point(Location.X + e.X - downPoint.X, Location.Y + e.Y - downPoint.Y);
            }
            if (dlnaWindow != null)
            {
                dlnaWindow.HoverTime = 0;
            }
        }

        private void pnlMirror_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                mouseDown = false;
            }
        }

        private void pnlMirror_MouseLeave(object sender, EventArgs e)
        {
            if (dlnaWindow != null)
            {
                dlnaWindow.HoverTime = 0;
            }
        }

        /// <summary>
        /// Uses dlnaWindow without a null check, so it depends on OnShown having created the
        /// overlay.
        /// </summary>
        private void pnlMirror_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
                dlnaWindow.FullScreen = true;
            }
            else if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                dlnaWindow.FullScreen = false;
                var viableRect = ScreenHelper.GetControlInsideScreenBounds(this, false);
                this.Left = viableRect.Left + (viableRect.Width - this.Width) / 2;
                this.Top = viableRect.Top + (viableRect.Height - this.Height) / 2;
            }
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            // One increment per 1000 ms tick, so the value counts whole seconds while the timer
            // runs.
            mirrorDurations++;
        }

        /// <summary>
        /// Buckets by whole minutes, using integer division. Exactly 600 seconds returns "10".
        /// Otherwise 450 seconds gives minute 7 and "5-10", and 3600 seconds gives "60+".
        /// </summary>
        private string GetMirrorDurations(int durations)
        {
            var minute = durations / 60;
            if (defaultTimeOut == durations)
            {
                return minute.ToString();
            }
            else if (minute >= 0 && minute < 5)
            {
                return "0-5";
            }
            else if (minute >= 5 && minute < 10)
            {
                return "5-10";
            }
            else if (minute >= 10 && minute < 15)
            {
                return "10-15";
            }
            else if (minute >= 15 && minute < 30)
            {
                return "15-30";
            }
            else if (minute >= 30 && minute < 60)
            {
                return "30-60";
            }
            else
            {
                return "60+";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from Account and from the tip form so that neither raises events into a
                // disposed form. The tip form itself is only detached, not disposed.
                Account.RegisterStatusMightChanged -= Account_RegisterStatusMightChanged;
                if (mirrorTipForm != null)
                {
                    mirrorTipForm.NotifyDisConnectHandle -= MirrorTipForm_NotifyDisConnect;
                    mirrorTipForm.CloseMirrorTipHandle -= MirrorTipForm_CloseMirrorTip;
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMirror = new System.Windows.Forms.Panel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // pnlMirror
            // 
            this.pnlMirror.BackColor = System.Drawing.Color.Transparent;
            this.pnlMirror.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMirror.Location = new System.Drawing.Point(0, 0);
            this.pnlMirror.Name = "pnlMirror";
            this.pnlMirror.Size = new System.Drawing.Size(782, 553);
            this.pnlMirror.TabIndex = 0;
            this.pnlMirror.DoubleClick += new System.EventHandler(this.pnlMirror_DoubleClick);
            this.pnlMirror.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlMirror_MouseDown);
            this.pnlMirror.MouseLeave += new System.EventHandler(this.pnlMirror_MouseLeave);
            this.pnlMirror.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlMirror_MouseMove);
            this.pnlMirror.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnlMirror_MouseUp);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // DLNAConnecterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(782, 553);
            this.Controls.Add(this.pnlMirror);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DLNAConnecterForm";
            this.Text = "DlanConnecterForm";
            this.ResumeLayout(false);

        }
    }
}
