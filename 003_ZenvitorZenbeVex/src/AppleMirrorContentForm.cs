namespace Zenvitor.ZenbeVex
{
    using Zenvitor.ZenbeVex.AirPlay;
    using Zenvitor.ZenbeVex.AusLib;
    using Zenvitor.ZenbeVex.Controls;
    using Zenvitor.ZenbeVex.Mirror.BleLib;
    using Zenvitor.ZenbeVex.Mirror.CloudLib;
    using Zenvitor.ZenbeVex.WPF;
    using log4net;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// The content of an iOS mirror window. AirPlay (Wi-Fi) and the Aus engine (USB) render into
    /// its picture, a DisplayCtrliOS. Reverse control goes over Bluetooth LE: once the cast's
    /// orientation is known (ReverseControlConnected) the user turns on the HID service of
    /// BLEService with the toolbar's reverse button (IsOpenReverseService), pairs the phone, and
    /// the picture then sends mouse and keys to it.
    /// </summary>
    public class AppleMirrorContentForm : MirrorContentForm
    {
        /// <summary>
        /// The HID service is created once per program run; later turns only enable it again.
        /// </summary>
        private static bool bleServiceInitialized;

        private ILog log = LogManager.GetLogger(typeof(AppleMirrorContentForm));
        private ReverseControlWindow reverseControlWindow;
        private IContainer components;

        public AppleMirrorContentForm() : base()
        {
            this.InitializeComponent();
        }

        public override bool SupportControl
        {
            get
            {
                return true;
            }
        }

        public AppleMirrorForm ParentMirrorForm
        {
            get
            {
                return base.ParentMirrorForm as AppleMirrorForm;
            }
        }

        public override IntPtr RenderWindowHandle
        {
            get
            {
                Control win = this.DisplayCtrl;
                if (win == null)
                    return IntPtr.Zero;
                return win.Handle;
            }
        }

        /// <summary>
        /// The iOS picture of the mirror page.
        /// </summary>
        private DisplayCtrliOS DisplayCtrl
        {
            get
            {
                return this.GetRenderWindow(0) as DisplayCtrliOS;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.BindRecEvents(true);
            if (this.DisplayCtrl != null)
            {
                this.DisplayCtrl.ConnectBleFailedHandle += this.OnDisplayConnectBleFailed;
                this.DisplayCtrl.ConnectFailedHandle += this.OnDisplayConnectFailed;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                this.BindRecEvents(false);
                if (Recorder.Recording && this.recordingThis)
                    this.StopRec(false);
                this.CloseReverseService();
                this.reverseControlWindow?.Close();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.UpdateRegion(false);
        }

        /// <summary>
        /// Type 0 is playback, where status 3 means stopped; type 1 is mirroring, where status 2
        /// means connected.
        /// </summary>
        public void OnAirplayReportConnectInfo(ConnectStatusStruct css)
        {
            this.log.InfoFormat("AirPlay connect info: type {0}, status {1}, device {2}.", css.iConnectType, css.eConnectStatus, css.wszDevName);
            bool playing = this.Playing;
            bool mirroring = this.Mirroring;
            if (css.iConnectType == 0)
            {
                playing = css.eConnectStatus != 3;
            }
            else if (css.iConnectType == 1)
            {
                mirroring = css.eConnectStatus == 2;
            }
            this.DeviceName = css.wszDevName;
            // The type is set before the flags, so the connected page already knows the cast is
            // AirPlay when it asks for the user's consent.
            if (mirroring || playing)
            {
                this.MirroringType = MirrorContentForm.MirrorType.AirPlay;
            }
            this.Playing = playing;
            this.Mirroring = mirroring;
            if (mirroring || playing)
            {
                this.ParentMirrorForm?.CheckAutoFullscreen();
            }
            else if (this.MirroringType == MirrorContentForm.MirrorType.AirPlay)
            {
                this.MirroringType = MirrorContentForm.MirrorType.None;
            }
        }

        public void OnAirplayReportWindowChange(WindowShowStruct wss)
        {
            AppleMirrorForm parentForm = this.ParentMirrorForm;
            if (parentForm != null)
            {
                // Set before IsiPhoneX, whose change re-lays out the frame. A picture more than
                // 1.97 times as long as it is wide is a notched phone, e.g. 1125x2436.
                parentForm.IsiPad = wss.iIPad != 0;
                int longSide = Math.Max(wss.iScreenW, wss.iScreenH);
                int shortSide = Math.Min(wss.iScreenW, wss.iScreenH);
                parentForm.IsiPhoneX = !parentForm.IsiPad && longSide > shortSide * 1.97f;
            }
            this.DeviceWinStatus = wss.eWindowStatus;
            this.OnDeviceScreenChanged(wss.iScreenW, wss.iScreenH);
        }

        /// <summary>
        /// The Aus engine reports the size of the USB cast; the first report starts it.
        /// </summary>
        public void OnAusWindowStateChange(WindowStatus winStatus)
        {
            AusServiceMgr.IsAusStartMirror = true;
            this.Mirroring = true;
            this.OnDeviceScreenChanged(winStatus.iScreenW, winStatus.iScreenH);
            this.ParentMirrorForm?.CheckAutoFullscreen();
        }

        /// <summary>
        /// The USB engine's state. A port it cannot bind means another program holds the phone's
        /// USB mirroring; otherwise, until the picture arrives, the guide takes the user through
        /// the driver and trust steps. Unplugging ends the USB cast and shows the guide again.
        /// </summary>
        public override void OnAusMessage(STATE_CODE code)
        {
            this.log.InfoFormat("Aus message: {0}.", code);
            if (code == STATE_CODE.DEVICE_PLUG_OUT)
            {
                AusServiceMgr.IsAusUnplug = true;
                this.OnDisconnect();
            }
            AusBasePanel.AusGuideType page;
            if (code == STATE_CODE.ERROR_PORT_ALREADY_BIND)
            {
                page = AusBasePanel.AusGuideType.Problem;
            }
            else if (AusServiceMgr.IsAusStartMirror)
            {
                return;
            }
            else if (AusLib.AusLib.getDriverState() != 1)
            {
                page = AusBasePanel.AusGuideType.CheckDriver;
            }
            else if (AusLib.AusLib.getDevTrustState() != 1)
            {
                page = AusBasePanel.AusGuideType.TrustScreen;
            }
            else
            {
                page = AusBasePanel.AusGuideType.Loading;
            }
            this.ShowPanel(MirrorContentForm.PanelIndex.AusBasePanel, (int)page);
        }

        /// <summary>
        /// The toolbar's reverse button: turns the BLE reverse service on or off.
        /// </summary>
        public override void ShowReverseControlTip()
        {
            if (this.IsOpenReverseService)
            {
                this.CloseReverseService();
            }
            else
            {
                this.OpenReverseService();
            }
        }

        public override void OnChangedSize()
        {
            AirPlayLib.ChangeSize();
        }

        public override void OnCloudWindowDisplay(int width, int height)
        {
            this.ShowScreenSize = new Size(width, height);
        }

        public override void SetRecording(bool recording)
        {
            base.SetRecording(recording);
            if (recording)
            {
                this.StartRec();
            }
            else
            {
                this.StopRec(false);
            }
        }

        protected override void OnPlayingChanged()
        {
            base.OnPlayingChanged();
            if (Recorder.Recording && !this.Playing && this.recordingThis)
            {
                this.StopRec(false);
            }
        }

        protected override void OnMirroringChanged()
        {
            base.OnMirroringChanged();
            if (Recorder.Recording && !this.Mirroring && this.recordingThis)
            {
                this.StopRec(false);
            }
        }

        protected override void OnReverseControlConnectedChanged()
        {
            base.OnReverseControlConnectedChanged();
            if (!this.ReverseControlConnected)
            {
                this.CloseReverseService();
            }
        }

        protected override void OnMirrorTypeChanged(MirrorContentForm.MirrorType oldType, MirrorContentForm.MirrorType newType)
        {
            if (oldType == newType || newType != MirrorContentForm.MirrorType.None || Program.Exiting)
            {
                return;
            }
            // The cast has ended: the last window waits for the next cast, any other one closes.
            this.Playing = false;
            this.Mirroring = false;
            this.ShowScreenSize = Size.Empty;
            this.ViewRotate = 0;
            this.SafeInvokeCallback(() =>
            {
                AppleMirrorForm parentForm = this.ParentMirrorForm;
                if (parentForm != null)
                {
                    parentForm.IsiPhoneX = false;
                    parentForm.IsiPad = false;
                    if (MirrorFormsMgr.IsTheOnlyForm(parentForm))
                    {
                        MirrorFormsMgr.ResetToFreeForm(parentForm);
                    }
                    else if (!parentForm.IsClosing)
                    {
                        parentForm.DoClose();
                    }
                }
            });
        }

        protected override void OnShowScreenSizeChanged()
        {
            if (Recorder.Recording && this.recordingThis)
            {
                this.StopRec(AppSettings.RecAutoStartAfterRotate);
            }
            // The renderer is locked while the window resizes, so no frame is drawn at a stale size.
            AirPlayLib.LockSDLEx();
            this.UpdateMirrorFormForShowSize(this.ShowScreenSize);
            AirPlayLib.UnLockSDLEx();
            this.UpdateRegion(false);
        }

        protected override void OnViewRotateChanged()
        {
            base.OnViewRotateChanged();
            // Normalised to 0-3, e.g. -1 gives 3.
            int rotate = this.ViewRotate >= 0 ? this.ViewRotate % 4 : this.ViewRotate % 4 + 4;
            AirPlayLib.SetDisplayRotateEx(rotate);
            AirPlayLib.ChangeSize();
            AusServiceMgr.RotateAngle = rotate * 90;
            if (this.DisplayCtrl != null)
            {
                this.DisplayCtrl.RotateState = rotate;
            }
            if (CloudServiceMgr.IsStartCloudScreen)
            {
                CloudLib.WXAgoraSetVideoRenderRotate(rotate);
            }
        }

        protected override void OnDisconnect()
        {
            if (Recorder.Recording && this.recordingThis)
            {
                this.StopRec(false);
            }
            if (this.MirroringType == MirrorContentForm.MirrorType.AirPlay)
            {
                AirPlayServiceMgr.Disconnect(this.ParentMirrorForm.FormSessionID, true);
            }
            AusServiceMgr.IsAusStartMirror = false;
            this.MirroringType = MirrorContentForm.MirrorType.None;
            this.Mirroring = false;
        }

        protected override Bitmap GetContentWindowImage(bool cutScreen)
        {
            // The rounded corners would be cut out of the capture, so the full region is put back
            // for it.
            this.UpdateRegion(true);
            try
            {
                return base.GetContentWindowImage(cutScreen);
            }
            finally
            {
                this.UpdateRegion(false);
            }
        }

        /// <summary>
        /// A size report from either engine. Reverse control becomes possible once the picture's
        /// orientation is known; it is set only once, because each setting re-shows the toolbar's
        /// reverse button as off.
        /// </summary>
        private void OnDeviceScreenChanged(int width, int height)
        {
            this.ShowScreenSize = this.ViewRotate % 2 == 0 ? new Size(width, height) : new Size(height, width);
            if (this.DisplayCtrl != null)
            {
                // In landscape live mode a portrait picture is centred in a landscape window.
                this.DisplayCtrl.AutoRotateState = AppSettings.LandScapeLiveMode && height > width ? 1 : 0;
            }
            if (this.Mirroring && !this.ReverseControlConnected)
            {
                this.ReverseControlConnected = true;
            }
        }

        /// <summary>
        /// Creates the HID service on the first turn, then advertises it. Without Windows 10 1703
        /// or a Bluetooth adapter that can be a peripheral, the matching tip is shown instead. On
        /// success the pairing tutorial is shown.
        /// </summary>
        private async void OpenReverseService()
        {
            if (!this.ReverseControlConnected)
            {
                return;
            }
            if (!AppleDeviceHelper.IsSupportIOSReverse())
            {
                this.ShowReverseControlWindow("CheckSystemVersion", 1);
                return;
            }
            var service = BleControlServiceMgr.BleControlService;
            int ret = 0;
            if (!bleServiceInitialized)
            {
                ret = await service.InitiliazeAsync(BleControlServiceMgr.logFilePath, AppleDeviceHelper.AppleVersion);
                if (ret == 0)
                {
                    bleServiceInitialized = true;
                    // A phone that subscribes to the HID reports is paired; the picture sends only
                    // then.
                    service.SubscribedHidClientsChanged += clients => BleControlServiceMgr.BleControlSuccess = clients.Count > 0;
                }
            }
            if (ret == 0)
            {
                ret = await service.Enable();
            }
            this.log.InfoFormat("Open BLE reverse service: {0}.", ret);
            if (ret != 0)
            {
                this.ShowReverseControlWindow("CheckBleVersion", 1);
                return;
            }
            this.IsOpenReverseService = true;
            MirrorToolbarForm toolbarForm = this.ParentMirrorForm?.ToolbarForm;
            toolbarForm?.CloseAppleReverseTip();
            toolbarForm?.ShowiOSReverseButton(MirrorToolbarForm.ButtonIndexReverse, true);
            if (this.DisplayCtrl != null)
            {
                this.DisplayCtrl.Enabled = true;
                this.DisplayCtrl.Focus();
            }
            this.ShowReverseControlWindow("BleTutorial", 3, Urls.GetBleTutorialUrl());
        }

        private void CloseReverseService()
        {
            if (!this.IsOpenReverseService)
            {
                return;
            }
            this.IsOpenReverseService = false;
            BleControlServiceMgr.BleControlService.Disable();
            BleControlServiceMgr.BleControlSuccess = false;
            this.ParentMirrorForm?.ToolbarForm?.ShowiOSReverseButton(MirrorToolbarForm.ButtonIndexReverse, false);
            if (this.DisplayCtrl != null)
            {
                this.DisplayCtrl.Enabled = false;
            }
        }

        private void OnDisplayConnectBleFailed(object sender, EventArgs e)
        {
            this.ShowReverseControlWindow("CheckBleVersion", 1);
        }

        private void OnDisplayConnectFailed(object sender, EventArgs e)
        {
            this.ShowReverseControlWindow("BleTutorial", 3, Urls.GetBleTutorialUrl());
        }

        /// <summary>
        /// The BLE tip over this form: type 1 a requirement tip, 3 the pairing tutorial. Its links
        /// are counted as behaviour events.
        /// </summary>
        private void ShowReverseControlWindow(string langName, int type, string url = "")
        {
            if (this.reverseControlWindow == null)
            {
                this.reverseControlWindow = new ReverseControlWindow();
                this.reverseControlWindow.SetOwner(this.Handle);
                this.reverseControlWindow.CloseReverseWindowHandle = (o, e) => this.reverseControlWindow.Hide();
                this.reverseControlWindow.Closed += (o, e) => this.reverseControlWindow = null;
                EventHandler follow = (o, e) =>
                {
                    if (this.reverseControlWindow?.IsVisible == true)
                    {
                        this.reverseControlWindow.SetBounds(this.Bounds);
                    }
                };
                this.LocationChanged += follow;
                this.SizeChanged += follow;
            }
            this.reverseControlWindow.OnUpdateLanguages(langName, type, name => BehaviorData.AddCount(name, 1), url, DpiHelper.DpiScaleFactorX);
            this.reverseControlWindow.SetBounds(this.Bounds);
            this.reverseControlWindow.Show();
        }

        private void BindRecEvents(bool bind)
        {
            if (bind)
            {
                Zenvitor.Utils.Record.Rec.onError += this.OnRecError;
                Zenvitor.Utils.Record.Rec.onStopped += this.OnRecStopped;
                Zenvitor.Utils.Record.Rec.onCompleted += this.OnRecCompleted;
            }
            else
            {
                Zenvitor.Utils.Record.Rec.onError -= this.OnRecError;
                Zenvitor.Utils.Record.Rec.onStopped -= this.OnRecStopped;
                Zenvitor.Utils.Record.Rec.onCompleted -= this.OnRecCompleted;
            }
        }

        private void OnRecError(string sessionID, Zenvitor.Utils.Record.enumErrorCode erroCode, string message)
        {
            // Recorder events are global; only the form that started the recording reacts.
            if (this.recordingThis)
            {
                this.recordingThis = false;
                this.SafeInvokeCallback(() => this.ShowErrorMessage(erroCode, message));
            }
        }

        private void OnRecStopped(string sessionID, Zenvitor.Utils.Record.enumRecStopType stopType, string outputFile)
        {
            if (this.recordingThis)
            {
                this.SafeInvokeCallback(() => this.StopRec(this.AutoStartRecWhenStopped));
            }
        }

        private void OnRecCompleted(string sessionID, Zenvitor.Utils.Record.MediaInfo mi)
        {
            if (!this.recordingThis)
            {
                return;
            }
            this.recordingThis = false;
            if (this.AutoStartRecWhenStopped)
            {
                this.StartRec();
                return;
            }
            if (!Recorder.Recording && !MirrorFormsMgr.AnyFullscreened)
            {
                this.SafeInvokeCallback(() =>
                {
                    if (mi != null && !string.IsNullOrEmpty(mi.FileName))
                    {
                        RecVideoResultForm.ShowResult(mi.FileName, false, this);
                    }
                    else
                    {
                        RecVideoResultForm.ShowResult(Recorder.GetFileOfSession(sessionID), true, this);
                    }
                });
            }
        }

        /// <summary>
        /// AirPlay records through the native renderer, which is told that recording is on for
        /// this session; the USB engine asks the recorder itself.
        /// </summary>
        private void StartRec()
        {
            if (!this.Mirroring || Recorder.Recording)
            {
                return;
            }
            this.AutoStartRecWhenStopped = false;
            if (Recorder.StartRecording(this.ParentMirrorForm.FormSessionID, true))
            {
                this.recordingThis = true;
                AirPlayLib.SetRecordingEx(1, this.ParentMirrorForm.FormSessionID);
            }
        }

        private void StopRec(bool autoStartRec)
        {
            this.AutoStartRecWhenStopped = autoStartRec;
            AirPlayLib.SetRecordingEx(0, this.ParentMirrorForm.FormSessionID);
            if (Recorder.Recording && !Recorder.Stopping)
            {
                Recorder.StopRecording();
            }
        }

        /// <summary>
        /// The notched phone's frame has a rounded screen, so the content is clipped to it.
        /// </summary>
        private void UpdateRegion(bool restore)
        {
            AppleMirrorForm parentForm = this.ParentMirrorForm;
            if (parentForm == null || !parentForm.IsiPhoneX || restore)
            {
                this.Region = new Region(new Rectangle(0, 0, this.Width, this.Height));
                return;
            }
            using (GraphicsPath path = RoundRectangle.Create(0f, 0f, this.Width - 1, this.Height - 1, parentForm.CornerRadius))
            {
                this.Region = new Region(path);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(284, 261);
            this.Name = "AppleMirrorContentForm";
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}
