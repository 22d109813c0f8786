/*
 * Runs the content area of an Android mirroring window. It takes screen frames and text commands
 * from a WebSocket session held in MiraData, or status reports from the native ChromeCast-type
 * receiver, and fits the size, rotation and clip region of the render control to them. When
 * reverse control is connected, it sends the user's keyboard and mouse input back to the device
 * through MirrorLib. MirroringType drives most state changes: setting MiraData switches it to
 * WebSocket, connect reports switch it to ChromeCast, and OnMirrorTypeChanged starts or tears down
 * device control, the tips and the parent form. When the phone's foreground app is a known game,
 * game mode loads a per-app key layout into the keyboard overlay and pushes each key's pixel
 * position to the device; resizes, rotations and screen-on reports repeat that push. Recording
 * follows the Recorder's global events, and each handler checks recordingThis to find the form
 * that owns the recording.
 */
namespace Zenvitor.ZenbeVex
{
    using Zenvitor.ZenbeVex.Chromecast;
    using Zenvitor.ZenbeVex.Controls;
    using Zenvitor.ZenbeVex.Launcher;
    using Zenvitor.ZenbeVex.Mirror;
    using Zenvitor.ZenbeVex.Mirror.CloudLib;
    using Zenvitor.ZenbeVex.WebConnect;
    using Zenvitor.ZenbeVex.WPF;
    using log4net;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Implements INotifyClosePopup by raising NotifyClosePopup when the mirror type changes and
    /// when the phone screen turns on or off, so listeners can close their popups at those points.
    /// </summary>
    public class AndroidMirrorContentForm : MirrorContentForm, INotifyClosePopup
    {
        /// <summary>
        /// The render window, cast once in the constructor to the type that accepts input; all key,
        /// mouse and aim handling goes through this reference.
        /// </summary>
        private DisplayCtrlAndroidOperatable displayCtrl;
        /// <summary>
        /// Device rotation as last reported, reset to 0 on each mirror-type change.
        /// OnMirrorControlGetScreenRotation returns it, and in direct-capture mode it is derived
        /// from the frame's shape as 0 or 1.
        /// </summary>
        private int screenRotation;
        /// <summary>
        /// Set from the phone's replies when the feature is reported as not enabled; ShowTips reads
        /// each flag and clears it when it shows the tip.
        /// </summary>
        private bool needReverseControlTip;
        private bool needNotificationTip;
        /// <summary>
        /// Cleared whenever a new session or mirror type starts. The first frame after that
        /// triggers the parent's auto-fullscreen check, and in WebSocket mode ShowTips waits for
        /// this flag.
        /// </summary>
        private bool firstImageGot;
        /// <summary>
        /// Set when the phone reports InputDisable; the next text or key input clears it and
        /// restarts the device's mirror keyboard once, on a worker.
        /// </summary>
        private bool inputDisabled;
        private bool isAiming;
        /// <summary>
        /// System mouse speed saved when aiming starts and put back when it ends; 0 means nothing
        /// was saved, so nothing is restored.
        /// </summary>
        private int defaultMouseSpeed;
        /// <summary>
        /// Keeps a second download prompt from opening while one is on screen.
        /// </summary>
        private bool downloadingKeyboard;
        /// <summary>
        /// Re-entry guard for EnterGameMode, set for the duration of one setup.
        /// </summary>
        private bool enteringGameMode;
        /// <summary>
        /// Set by the first ShowKeyboard call and cleared when game mode ends.
        /// </summary>
        private DateTime? keyboardStartTime;
        private readonly object airplayStartStopMutexObj = new object();
        private readonly object keyboardShowingMutex = new object();
        private ILog log = LogManager.GetLogger(typeof(AndroidMirrorContentForm));
        private string deviceIPChromecast = "";
        private string curTopAppName = "";
        public event EventHandler NotifyClosePopup = (object sender, EventArgs e) => { };
        /// <summary>
        /// Five packages that can come to the foreground on top of a game; in game mode they do not
        /// replace curTopAppName, so the game's layout stays loaded.
        /// </summary>
        private string[] notGamePack = new string[5] { "com.huawei.hwid", "com.android.systemui", "com.samsung.android.game.gametools", "com.miui.securitycenter", "android" };
        private bool haveInputFocus;
        private bool screenIsOff;
        private KeyboardSettingWindow kbSetWindow;
        private EnterKeyWindow enterKeySetWindow;
        private bool isFullScreenPhone;
        private WebMiraData miraData;
        /// <summary>
        /// Bounds of the enter-key overlay, DPI-scaled from the overlay's report and compared with
        /// mouse positions on the display control; a double click inside reopens the overlay in
        /// setting mode.
        /// </summary>
        private System.Drawing.Rectangle enterKeyRect;
        /// <summary>
        /// keyDownCount counts key-down events since the last key-up, downKey is the latest key and
        /// thisDownKey the key that began the run; the repeat timer resends thisDownKey only while
        /// the count is 1 and both keys match.
        /// </summary>
        private int keyDownCount;
        private int downKey;
        private int thisDownKey;
        private System.Windows.Forms.Timer keydownTimer;
        private int keydownTimerTickCount;
        /// <summary>
        /// True while the aim point sits on the Alt key's centre instead of the aim area; Alt
        /// presses, Alt release and right-clicks toggle it.
        /// </summary>
        private bool rightMouseAlt;
        private IContainer components;

        public AndroidMirrorContentForm() : base()
        {
            this.InitializeComponent();
            // displayCtrl stays fixed for the form's life, while RenderWindow looks the control up
            // again on every access.
            this.displayCtrl = this.RenderWindow as DisplayCtrlAndroidOperatable;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The rounded clip region is built from the current width and height, so it is rebuilt
            // on every resize.
            this.UpdateRegion(false);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.BindRecEvents(true);
            this.BindDisplayCtrlEvents(true);
            // Removing before adding keeps the session handlers attached only once when MiraData
            // was set, and bound, before the form was shown.
            this.BindWebConnectEvents(false);
            this.BindWebConnectEvents(true);
            // Runs the game-mode hookup once for the initial IsGameMode value, which attaches
            // either the text-input handler or the game key handlers to the display control.
            this.OnIsGameModeChanged();
            if (ChromecastServiceMgr.NeedServiceStartFailedNotify)
                ChromecastServiceMgr.NeedServiceStartFailedNotify = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                // Assigning null through the property unbinds the session's handlers and sets the
                // mirror type to None.
                this.MiraData = null;
                this.BindDisplayCtrlEvents(false);
                this.BindRecEvents(false);
                if (Recorder.Recording & this.recordingThis)
                    this.StopRec(false);
                if (this.displayCtrl is object)
                    this.displayCtrl.EnabledReverseControl(false, false);
                NotificationMessageForm.CloseAllNotifyMessages();

                if (this.curControlDevice != null)
                {
                    // In direct-capture mode the native control session for this device ID is
                    // stopped as the form closes.
                    if (AppSettings.DirectCollectVideo == 1)
                    {
                        MirrorLib.WXStopAndroidControl(this.curControlDevice.ID);
                    }
                }
            }
        }

        public override bool SupportControl
        {
            get
            {
                return true;
            }
        }

        public AndroidMirrorForm ParentMirrorForm
        {
            get
            {
                return base.ParentMirrorForm as AndroidMirrorForm;
            }
        }

        public void OnChromecastReportWindowChange(WindowShowStruct wss)
        {
            // Any window report from the native receiver counts as the first image, so ShowTips
            // and the auto-fullscreen logic see frames as arriving.
            this.firstImageGot = true;

            if ((this.ShowScreenSize.Width != wss.iScreenW) || (this.ShowScreenSize.Height != wss.iScreenH))
            {
                this.DeviceWinStatus = wss.eWindowStatus;
                // An odd ViewRotate means a quarter turn, so width and height swap: a 1080×2340
                // report with ViewRotate 1 is shown as 2340×1080.
                this.ShowScreenSize = this.ViewRotate % 2 == 0 ? new Size(wss.iScreenW, wss.iScreenH) : new Size(wss.iScreenH, wss.iScreenW);
                if (!this.RenderWindow.Visible)
                    this.RenderWindow.Visible = true;
            }
        }

        public void OnChromecastReportConnectInfo(ConnectStatusStruct css)
        {
            // The IP arrives as a native UTF-16 string pointer and is kept for DeviceIPReal; a
            // zero pointer leaves the previous value.
            if (css.pIP != IntPtr.Zero)
                this.deviceIPChromecast = Marshal.PtrToStringUni(css.pIP);
            // A WebSocket session tracks its own state, so the native connect status is applied
            // only for the other mirror types.
            if (this.MirroringType != MirrorContentForm.MirrorType.WebSocket)
                this.OnDeviceConnectInfoChanged(css.iConnectType, css.eConnectStatus);
        }

        public override void OnCloudWindowDisplay(int width, int height)
        {
            // Cloud display sizes are applied as given, with no rotation swap.
            this.ShowScreenSize = new Size(width, height);
        }

        public override IntPtr RenderWindowHandle
        {
            get
            {
                // Index 1 selects the render window; when none exists the handle is IntPtr.Zero
                // rather than an exception.
                Control win = this.GetRenderWindow(1);
                if (win == null)
                    return IntPtr.Zero;
                return win.Handle;
            }
        }

        public override KeyboardSettingWindow KeyboardSetWindow
        {
            get
            {
                return this.kbSetWindow;
            }
        }

        public override EnterKeyWindow EnterKeySetWindow
        {
            get
            {
                return this.enterKeySetWindow;
            }
        }

        public bool IsFullScreenPhone
        {
            get
            {
                return this.isFullScreenPhone;
            }

            set
            {
                // Only a real change calls OnFullScreenPhoneChanged, which passes the value to the
                // parent form and rebuilds the clip region.
                if (this.isFullScreenPhone != value)
                {
                    this.isFullScreenPhone = value;
                    this.OnFullScreenPhoneChanged();
                }
            }
        }

        protected DisplayCtrlAndroid RenderWindow
        {
            get
            {
                return this.GetRenderWindow(1) as DisplayCtrlAndroid;
            }
        }

        private bool HaveInputFocus
        {
            get
            {
                return this.haveInputFocus;
            }

            set
            {
                // Only a change re-evaluates input monitoring, through the invoke callback.
                if (this.haveInputFocus != value)
                {
                    this.haveInputFocus = value;
                    this.SafeInvokeCallback(() => this.MonitorInput(this.haveInputFocus));
                }
            }
        }

        private bool ScreenIsOff
        {
            get
            {
                return this.screenIsOff;
            }
            set
            {
                if (this.screenIsOff != value)
                {
                    // Listeners to NotifyClosePopup are told first, then the panel and keyboard
                    // update runs through the invoke callback.
                    this.screenIsOff = value;
                    this.NotifyClosePopup(this, EventArgs.Empty);
                    this.SafeInvokeCallback(() => this.OnScreenIsOffChanged());
                }
            }
        }

        private Rectangle InputFormBounds
        {
            get
            {
                // A strip along the top edge of the form, as wide as the form and 40 pixels tall
                // scaled for DPI on the Y axis.
                return new Rectangle(this.Left, this.Top, this.Width, DpiHelper.GetScaledValue(40, ScaleXY.Y));
            }
        }

        public WebMiraData MiraData
        {
            get
            {
                return this.miraData;
            }

            set
            {
                // The reference check stops a reassignment of the same session from rebinding. The
                // old session's handlers are removed while the field still holds it, and the new
                // session's are added after; BindWebConnectEvents reads the property, so this
                // order is required. A non-null session sets the type to WebSocket, null sets
                // None.
                if (!object.ReferenceEquals(this.miraData, value))
                {
                    this.BindWebConnectEvents(false);
                    this.miraData = value;
                    this.BindWebConnectEvents(true);
                    this.MirroringType = this.miraData is object ? MirrorContentForm.MirrorType.WebSocket : MirrorContentForm.MirrorType.None;
                }
            }
        }

        private string DeviceIPReal
        {
            get
            {
                // Each mirror type keeps its device IP in a different place; with no session, or
                // type None, the result is an empty string, which StartMirrorControlSilently
                // treats as no device.
                if (this.MirroringType == MirrorContentForm.MirrorType.WebSocket)
                {
                    if (this.MiraData == null)
                    {
                        return "";
                    }
                    return this.MiraData.IP;
                }
                else if (this.MirroringType == MirrorContentForm.MirrorType.ChromeCast)
                {
                    return this.deviceIPChromecast;
                }
                return "";
            }
        }

        private string DeviceIPPort
        {
            get
            {
                // Only WebSocket sessions have a port; every other type yields an empty string.
                if (this.MirroringType == MirrorContentForm.MirrorType.WebSocket)
                {
					if (this.MiraData == null)
					{
						return "";
					}
					return this.MiraData.Port;
                }
                return "";
            }
        }

        private void EnterGameMode(string deviceIdentify)
        {
            // Setup runs only in game mode, with a device identity, a known foreground app and a
            // package that GameHelper recognises as a game. The flag is cleared on every path,
            // also when a step throws, since the catch swallows the exception.
            if (this.IsGameMode && !this.enteringGameMode)
            {
                this.enteringGameMode = true;
                if (!string.IsNullOrEmpty(deviceIdentify))
                {
                    if (!string.IsNullOrEmpty(this.curTopAppName))
                    {
                        if (GameHelper.PackageIsGame(this.curTopAppName))
                        {
                            try
                            {
                                this.log.InfoFormat("Enter game mode, device id {0}, game name: {1}.", deviceIdentify, this.curTopAppName);
                                this.log.Debug("Begin enter game mode.");
                                // Hiding first makes the overlay not visible, which forces
                                // InterShowKeyboard to reload the layout from GameHelper even when
                                // the app is unchanged; SetGameControl then pushes that layout to
                                // the device.
                                this.kbSetWindow?.Hide();
                                this.ShowKeyboard(false);
                                this.SetGameControl(deviceIdentify);
                                this.log.Debug("End enter game mode.");
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                this.enteringGameMode = false;
            }
        }

        private void InterOnMirrorControlSetMousePoint(int value)
        {
            if (this.curControlDevice is object && this.IsGameMode)
            {
                // 18 is the Windows virtual-key code for Alt: that value moves the aim point to
                // the centre of the key bound to Alt, and any other value moves it to the centre
                // of the aim area. Positions are fractions of the control size, so HCenter 0.5 on
                // a 1280-pixel-wide control gives x 640.
                if (value == 18)
                {
                    KeyboardUIData.KeyData kd = this.kbSetWindow?.Data?.GetKeyData(18);
                    if (kd is object)
                    {
                        this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * kd.HCenter), (int)(this.displayCtrl.Height * kd.VCenter));
                        // The cursor follows the aim point, converted from control coordinates to
                        // screen coordinates.
                        System.Windows.Forms.Cursor.Position = this.displayCtrl.PointToScreen(this.displayCtrl.AimPoint);
                    }
                }
                else
                {
                    KeyboardUIData.AimData ad = this.kbSetWindow?.Data?.Aim;
                    if (ad is object)
                    {
                        this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * ad.HCenter), (int)(this.displayCtrl.Height * ad.VCenter));
                        System.Windows.Forms.Cursor.Position = this.displayCtrl.PointToScreen(this.displayCtrl.AimPoint);
                    }
                }
            }
        }

        public override void ShowKeyboard(bool setting)
        {
            // The lock keeps two callers from creating or reloading the overlay at the same time.
            // keyboardStartTime is set only on the first call after game mode last ended.
            lock (this.keyboardShowingMutex)
            {
                this.InterShowKeyboard(setting);
            }
            if (!this.keyboardStartTime.HasValue)
            {
                this.keyboardStartTime = new DateTime?(DateTime.Now);
            }
        }

        public override void ShowEnterKeyWindow(bool setting, bool show = true)
        {
            // The overlay is hidden when the caller asks for that or the account is not activated.
            // A plain show (setting false) does nothing when the overlay is already visible; a
            // setting request always goes through.
            if ((!show || !Account.IsActived))
            {
                this.enterKeySetWindow?.Hide();
            }
            else
            {
                if (!(setting))
                {
                    if ((this.enterKeySetWindow?.IsVisible ?? false))
                    {
                        return;
                    }
                }

                this.SafeBeginInvokeCallback(() =>
                {
                    // The overlay and all of its handlers are created once, and only while
                    // mirroring.
                    if (this.enterKeySetWindow is null && this.Mirroring)
                    {
                        // EnterKeyPoint stores the position as "x,y" fractions of the form's size.
                        double posX = double.Parse(AppSettings.EnterKeyPoint.Split(',')[0]);
                        double posY = double.Parse(AppSettings.EnterKeyPoint.Split(',')[1]);
                        this.enterKeySetWindow = new EnterKeyWindow();
                        this.enterKeySetWindow.SetOwner(this.Handle);
                        // A fraction on or outside 0..1 is replaced by 0.5 and written back:
                        // "1.2,0.3" becomes "0.5,0.3", and the next check then keeps 0.3.
                        if (posX <= 0 || posX >= 1)
                        {
                            posX = 0.5;
                            AppSettings.EnterKeyPoint = posX + "," + posY;
                        }
                        if (posY <= 0 || posY >= 1)
                        {
                            posY = 0.5;
                            AppSettings.EnterKeyPoint = posX + "," + posY;
                        }
                        // Fractions become pixels of the current bounds: 0.25 on an 800-pixel-wide
                        // form gives 200.
                        double X = posX * this.Bounds.Width;
                        double Y = posY * this.Bounds.Height;
                        this.enterKeySetWindow.InitEnterPosition(X, Y);
                        this.enterKeySetWindow.KeyboardOpacity = AppSettings.KeyboardOpacity / 100D;
                        // A double click on the overlay reopens it in setting mode after a 100 ms
                        // pause.
                        this.enterKeySetWindow.MouseDoubleClick += ((object s, System.Windows.Input.MouseButtonEventArgs e) =>
                        {
                            Thread.Sleep(100);
                            this.ShowEnterKeyWindow(true, true);
                        });

                        // While the overlay is visible, its bounds follow the form each time the
                        // form moves.
                        this.LocationChanged += (object o, EventArgs e) =>
                        {
                            if (this.enterKeySetWindow?.IsVisible ?? false)
                            {
                                this.enterKeySetWindow.SetBounds(this.Bounds);
							}
						};
						
						//语言包改变
						LanguageHelper.LanguageChanged += () =>
						{
							// On a language change the overlay's relabel goes through the Begin
							// variant of the invoke callback.
							this.SafeBeginInvokeCallback(() =>
							{
								this.enterKeySetWindow.OnLanguageChanged();
							});
						};
						
                        this.SizeChanged += new EventHandler((object o, EventArgs e) =>
                        {
                            this.SafeBeginInvokeCallback(() =>
                            {
                                // On resize the stored fractions are read again and scaled to the
                                // new size, so the key keeps its relative place: "0.5,0.8" on a
                                // form that grows from 400×800 to 600×1200 moves from (200,640) to
                                // (300,960). Focus then goes back to the display control so key
                                // input keeps reaching the device.
                                double scaleX = double.Parse(AppSettings.EnterKeyPoint.Split(',')[0]);
                                double scaleY = double.Parse(AppSettings.EnterKeyPoint.Split(',')[1]);
                                this.log.InfoFormat("SizeChanged scaleX={0} scaleY={1}", scaleX, scaleY);

                                double newX = scaleX * this.Bounds.Width;
                                double newY = scaleY * this.Bounds.Height;
                                this.log.InfoFormat("SizeChanged newX={0} newY={1} ", newX, newY);

                                this.enterKeySetWindow?.UpdatePosition(newX, newY);
                                this.displayCtrl?.Focus();
                            });
                        });

                        this.enterKeySetWindow.SaveEnterKeyHandle += new Action<System.Windows.Point, System.Windows.Rect>((System.Windows.Point point, System.Windows.Rect rect) =>
                        {
                            // Saving turns the overlay's pixel point back into fractions of the
                            // form size and stores them, and keeps the DPI-scaled key rectangle
                            // for double-click hit tests; EnterKeyRectHandle below does the same
                            // on its own event.
                            double scaleX = point.X / this.Bounds.Width;
                            double scaleY = point.Y / this.Bounds.Height;
                            log.InfoFormat("CloseEnterKeyHandle  scaleX={0} scaleY={1}", scaleX, scaleY);
                            AppSettings.EnterKeyPoint = scaleX + "," + scaleY;
                            this.enterKeyRect = DpiHelper.GetScaledRect((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
						});
						
						this.enterKeySetWindow.IsSettingChanged += new Action(() =>
						{
							this.SafeBeginInvokeCallback(() =>
							{
								// Whenever the overlay's setting mode changes, focus goes back to
								// the display control.
								displayCtrl?.Focus();
							});
						});

                        this.enterKeySetWindow.CloseEnterKeyHandle += new Action(() =>
                        {
                            this.enterKeySetWindow?.Hide();
                        });

                        this.enterKeySetWindow.EnterKeyRectHandle += new Action<System.Windows.Point, System.Windows.Rect>((System.Windows.Point point, System.Windows.Rect rect) =>
                        {
                            double scaleX = point.X / this.Bounds.Width;
                            double scaleY = point.Y / this.Bounds.Height;
                            log.InfoFormat("EnterKeyRectHandle  scaleX={0} scaleY={1}", scaleX, scaleY);
                            AppSettings.EnterKeyPoint = scaleX + "," + scaleY;
                            this.enterKeyRect = DpiHelper.GetScaledRect((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
                        });
                    }
                    // Outside mirroring no overlay is created, so there is nothing to show.
                    if (this.enterKeySetWindow is null)
                    {
                        return;
                    }
                    // Each show re-applies setting mode, topmost state and bounds, so an overlay
                    // that already exists can be switched into or out of setting mode.
                    this.enterKeySetWindow.SetControlVisible(setting);
                    this.enterKeySetWindow.Topmost = this.TopMost;
                    this.enterKeySetWindow.SetBounds(this.Bounds);
                    this.enterKeySetWindow.IsSetting = setting;
                    this.enterKeySetWindow.Show();
                });
            }
        }

        private void InterShowKeyboard(bool setting)
        {
            // The overlay is created on first use, together with its own event handlers and a set
            // of form handlers; Closed clears the field, so the next call builds a new overlay and
            // attaches handlers again.
            if (this.kbSetWindow is null)
            {
                this.kbSetWindow = new KeyboardSettingWindow();
                this.kbSetWindow.SetOwner(this.Handle);
                this.kbSetWindow.KeyboardOpacity = AppSettings.KeyboardOpacity / 100D;
                this.kbSetWindow.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler((object o, System.Windows.DependencyPropertyChangedEventArgs e) =>
                {
                    // When the overlay becomes hidden, the parent hides its keyboard and AppName
                    // is cleared; an empty name skips the save below and makes the next show
                    // reload the layout.
                    if ((!this.kbSetWindow.IsVisible))
                    {
                        this.ParentMirrorForm?.HideKeyboard();
                        this.kbSetWindow.AppName = "";
                    }
                    this.log.Debug("kbSetWindow.IsVisibleChanged: {0}." + this.kbSetWindow.IsVisible.ToString());
                });
				
				this.kbSetWindow.IsSettingChanged += new Action(() =>
				{
					// Leaving setting mode hides the parent's keyboard and returns focus to the
					// display control.
					if (!this.kbSetWindow.IsSetting)
					{
						this.ParentMirrorForm?.HideKeyboard();
						this.SafeBeginInvokeCallback(() =>
						{
							displayCtrl?.Focus();
						});
					}
				});

                this.kbSetWindow.KeyboardDataSave += new Action<KeyboardUIData>((KeyboardUIData data) =>
                {
                    // A layout is saved only under a known app name; saving also turns game mode
                    // on and pushes the new key positions to the device.
                    if ((!string.IsNullOrEmpty(this.kbSetWindow.AppName)))
                    {
                        GameHelper.Save(new KeyboardData(this.kbSetWindow.AppName) { UIData = data }, false);
                        this.IsGameMode = true;
                        this.SetGameControl(this.CurControlDevice?.CtrlIdentify);
                    }
                });
                this.kbSetWindow.KeyboardDataReset += new System.Action(() =>
                {
                    // Reset loads the default layout for the current app and aspect ratio, without
                    // any download.
                    this.kbSetWindow.LoadKeyboardData(GameHelper.GetDefaultKeyboard(this.kbSetWindow.AppName, false, this.kbSetWindow.WHRatio)?.UIData);
                });
                
				this.LocationChanged += (object o, EventArgs e) =>
				{
					if (this.kbSetWindow?.IsVisible ?? false)
					{
						this.kbSetWindow.SetBounds(this.Bounds);
					}
				};

                // Hiding the form hides the overlay; showing the form again in game mode shows the
                // overlay again with the current app's layout.
                this.VisibleChanged += (object o, EventArgs e) =>
                {
                    if ((!this.Visible))
                    {
                        this.kbSetWindow?.Hide();
                    }
                    else if (this.IsGameMode)
                    {
                        this.ShowKeyboard(false);
                    }
                };

                this.kbSetWindow.Closed += (object o, EventArgs e) =>
                {
                    this.kbSetWindow = null;
                };
            }
            // The overlay covers the form's bounds and copies its topmost state on every show.
            this.kbSetWindow.SetBounds(this.Bounds);
            this.kbSetWindow.Topmost = this.TopMost;
            string appName = this.kbSetWindow.AppName;
            // When the foreground app has changed, the loaded layout belongs to the previous app
            // and is saved under that name before it is replaced. The non-short-circuit &
            // evaluates both operands, and the result is the same as with &&.
            if ((this.curTopAppName != appName & !string.IsNullOrEmpty(appName)))
            {
                GameHelper.Save(new KeyboardData(appName) { UIData = this.kbSetWindow.GetKeyboardData() }, false);
            }
            // The layout is reloaded when the app changed, the overlay is hidden or it holds no
            // data. Lookup order: the saved layout for the app at this aspect ratio, then a local
            // default that is saved at once so the next lookup finds it, then a default that may
            // be downloaded.
            if (this.curTopAppName != appName || !this.kbSetWindow.IsVisible || this.kbSetWindow.Data is null)
            {
                KeyboardData kd = GameHelper.GetKeyboard(this.curTopAppName, this.kbSetWindow.WHRatio);
                if (kd is null)
                {
                    kd = GameHelper.GetDefaultKeyboard(this.curTopAppName, false, this.kbSetWindow.WHRatio);
                    if ((kd is object))
                    {
                        GameHelper.Save(kd, false);
                    }
                }
                if (kd is null)
                {
                    // When nothing is found locally, a handler is added that asks the user once
                    // the download for the current foreground app has finished.
                    GameHelper.PresetGameKeyboardDownloaded += (string s) =>
                    {
                        if ((!string.IsNullOrEmpty(s) && s == this.curTopAppName))
                        {
                            this.OnPresetGameKeyboardDownloaded(s);
                        }
                    };
                    kd = GameHelper.GetDefaultKeyboard(this.curTopAppName, true, this.kbSetWindow.WHRatio);
                }
                    // With no layout found, null is loaded and the overlay shows no keys.
                    this.kbSetWindow.LoadKeyboardData(kd?.UIData);
            }
            this.kbSetWindow.AppName = this.curTopAppName;
            this.log.DebugFormat("kbSetWindow.AppName {0} {1} {2}", this.kbSetWindow.AppName, this.kbSetWindow.GetHandle(), this.kbSetWindow.Opacity);
            this.kbSetWindow.Show();
            // IsSetting is applied after Show. In setting mode the phone also gets the
            // cmd_abs_start_req: command; PasrseAbsStateMessage handles the reply.
            this.kbSetWindow.IsSetting = setting;
            if (setting)
            {
                this.MiraData?.SendMessage("cmd_abs_start_req:"); 
            }
        }

        public override void RequestAdsStart()
        {
			// Sends the same start command as entering setting mode, without opening the overlay.
			this.MiraData?.SendMessage("cmd_abs_start_req:");
        }

        public override void GameKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Focus moves to the display control first; the key then takes the same path as a game
            // key-down, whether or not game mode has attached OnKeyDownEx.
            this.displayCtrl?.Focus();
            this.OnKeyDownEx((int)e.KeyCode);
        }

        private void OnPresetGameKeyboardDownloaded(string pkgName)
        {
            // Runs through the Begin variant of the invoke callback; downloadingKeyboard keeps a
            // second prompt from opening while the first is on screen.
            this.SafeBeginInvokeCallback(() =>
            {
                if (!this.downloadingKeyboard)
                {
                    downloadingKeyboard = true;
                    bool? retmw = MessageBoxWindow.Show(this.Handle, LangEx.Get("DownloadKeyboardConfirm"), LangEx.Get("DownloadNow"), LangEx.Get("NotNow"));
                    if (retmw == true)
                    {
                        // The preset is loaded for the display control's aspect ratio, for example
                        // 1280 / 720 ≈ 1.78. After it loads, the overlay leaves setting mode, and
                        // in game mode the layout is pushed to the device.
                        KeyboardData kd = GameHelper.LoadPresetKeyboard(pkgName, this.displayCtrl.Width / (double)this.displayCtrl.Height);
                        if (kd is object)
                        {
                            this.ParentMirrorForm?.ToolbarForm?.ShowKeyboardDownloadedWindow();
                            this.kbSetWindow.LoadKeyboardData(kd.UIData);
                            this.kbSetWindow.IsSetting = false;
                            if (this.IsGameMode)
                            {
                                this.EnterGameMode(this.curControlDevice?.CtrlIdentify);
                            }
                        }
                    }
					downloadingKeyboard = false;
				}
            });
        }

        private void SetGameControl(string deviceIdentify)
        {
            // Without a device identity nothing is sent. Otherwise the device receives the display
            // size, its game keys are cleared, and each part of the current app's layout is
            // converted from fractions to pixels of the display control.
            if (string.IsNullOrEmpty(deviceIdentify))
            {
                return;
            }
            MirrorLib.SetWindowSizeEx(deviceIdentify, this.displayCtrl.Width, this.displayCtrl.Height);
            GameHelper.ClearGameKeys(deviceIdentify);
            KeyboardUIData kbd = GameHelper.GetKeyboard(this.curTopAppName, kbSetWindow?.WHRatio)?.UIData;
            if (kbd is null)
            {
                return;
            }
            KeyboardUIData.RockerData rd;
            if ((kbd.Rocker is object))
            {
                rd = kbd.Rocker;
				// Rocker: the centre is the left edge plus half the width in pixels, and the
				// radius is half its height in pixels. On a 1000×500 display with Left 0.1, Width
				// 0.2, Top 0.5 and Height 0.4 the centre is (200, 350) and the radius 100.
				MirrorLib.SetRockerCircleValueEx(deviceIdentify, new PointStruct() { X = (int)(this.displayCtrl.Width * rd.Left + this.displayCtrl.Width * rd.Width / 2), Y = (int)(this.displayCtrl.Height * rd.Top + this.displayCtrl.Height * rd.Height / 2) }, (int)(this.displayCtrl.Height * rd.Height / 2));
                // Each of the four directions is bound to the key stored for it in the layout.
                MirrorLib.SetRockerDriectionValueEx(deviceIdentify, RockerDrection.Left, rd.LeftKey);
                MirrorLib.SetRockerDriectionValueEx(deviceIdentify, RockerDrection.Up, rd.UpKey);
                MirrorLib.SetRockerDriectionValueEx(deviceIdentify, RockerDrection.Right, rd.RightKey);
                MirrorLib.SetRockerDriectionValueEx(deviceIdentify, RockerDrection.Down, rd.DownKey);
            }
            List<int> list = null;
            if ((kbd.Keys is object) && kbd.Keys.Count > 0)
            {
                list = new List<int>();
                foreach (var kuid in kbd.Keys)
                {
                    // Keys above zero are virtual-key codes; each is mapped to its centre and
                    // collected for AddGameKey. Key -1 is the binding that the right-mouse
                    // handlers send as key -1; it is mapped but not collected. Any other value is
                    // skipped.
                    if (kuid.Key > 0)
                    {
                        MirrorLib.SetKeybdValueEx(deviceIdentify, kuid.Key, new PointStruct() { X = (int)(this.displayCtrl.Width * kuid.Left + this.displayCtrl.Width * kuid.Width / 2), Y = (int)(this.displayCtrl.Height * kuid.Top + this.displayCtrl.Height * kuid.Height / 2) });
                        list.Add(kuid.Key);
                    }
                    else if (kuid.Key == -1)
                    {
                        MirrorLib.SetKeybdValueEx(deviceIdentify, -1, new PointStruct() { X = (int)(this.displayCtrl.Width * kuid.Left + this.displayCtrl.Width * kuid.Width / 2), Y = (int)(this.displayCtrl.Height * kuid.Top + this.displayCtrl.Height * kuid.Height / 2) });
                    }
                }
            }
            int fireValue = 0;
            if ((kbd.Fire is object))
            {
                var fire = kbd.Fire;
                // The fire button is mapped to its centre by the same formula, worked in doubles
                // before the cast.
                MirrorLib.SetLeftClickShotEx(deviceIdentify, new PointStruct() { X = (int)(this.displayCtrl.Width * (fire.Left + (fire.Width / 2D))), Y = (int)(this.displayCtrl.Height * (fire.Top + (fire.Height / 2D))) });
            }
            // Multi-use points are sent only when the account is authorised for them, one centre
            // per entry.
            if ((RegisterMgr.CheckOperAuthoried(AuthoriedOper.GameMultiUseKey)))
            {
                if ((kbd.MultiUseKey is object))
                {
                    foreach (var kuid in kbd.MultiUseKey)
                    {
                        MirrorLib.SetFPointsEx(deviceIdentify, new PointStruct() { X = (int)(this.displayCtrl.Width * kuid.Left + this.displayCtrl.Width * kuid.Width / 2), Y = (int)(this.displayCtrl.Height * kuid.Top + this.displayCtrl.Height * kuid.Height / 2) });
                    }
                }
            }
            // fireValue is passed as 0, and list is null when the layout has no keys.
            GameHelper.AddGameKey(deviceIdentify, fireValue, list);
        }

        public bool DirectStartWebSocketData(string ip, int port, int usb)
        {
            return WebServiceMgr.DirectStartConnectSocket(ip, port, usb);
        }

        public override void SetRecording(bool recording)
        {
            // The base records the flag, and this form then starts or stops its own recording.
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

        public override void ProcKeyBoardMessage(int msg, int wParam)
        {
            // Raw keyboard messages go to the device only while reverse control is enabled on the
            // display control.
            if (this.displayCtrl.ReverseControlEnabled && this.curControlDevice is object)
            {
                KeyBoardHelper.KeyboardMsgToMirrorControl(this.curControlDevice.CtrlIdentify, msg, wParam, HaveInputFocus);
            }
        }

        public override void SendKeyBoardEvent(KeybdEventType type, int value)
        {
            if ((this.curControlDevice is object))
            {
                // The last argument is 1 here; the game key-down path sends 0 and the key-up path
                // sends 1.
                MirrorLib.SendKeybdEventEx(this.curControlDevice.CtrlIdentify, type, value, 1);
            }
        }

        public override void SendScreenOffEvent(int model)
        {
            if (this.curControlDevice is object)
            {
                MirrorLib.SendScreenEventEx(this.curControlDevice.CtrlIdentify, model);
            }
        }

        public override void OnChangedSize()
        {
            ChromecastLib.ChangeSize();
        }

        public override void ShowReverseControlTip()
        {
            // Called without an argument, the tip is shown without its "don't show again" option.
            this.ShowReverseControlTip(false);
        }

        public void SetMirrorScreenSize(string deviceID, int width, int height)
        {
            if (this.curControlDevice is null)
            {
                // With no device yet, the first device with this ID becomes both the current and
                // the last device; First throws InvalidOperationException when the list has no
                // match.
                this.curControlDevice = this.lastControlDevice = MirrorControl.Devices.First((DeviceInfo a) => a.ID == deviceID);
            }
            this.ReverseControlConnected = true;
            // Reported as a connected mirroring session, which sets the mirror type and Mirroring
            // before the panel and size are applied.
            this.OnDeviceConnectInfoChanged(1, 2);
            this.ShowPanel(PanelIndex.MirrorShow);
            this.ShowScreenSize = new Size(width, height);
        }

        public bool OnMirrorControlGetScreenStatus(string deviceID, out WindowShowStatus wsstatus)
        {
            wsstatus = WindowShowStatus.PORTRAIT;
            // The device can be named by its ID or its IP. DeviceWinStatus 0 maps to status value
            // 0 and every other value to 1; for an unknown device the out value stays PORTRAIT and
            // the result is false.
            if (!string.IsNullOrEmpty(deviceID) && this.curControlDevice is object)
            {
                if (this.curControlDevice.ID == deviceID || this.curControlDevice.IP == deviceID)
                {
                    wsstatus = (WindowShowStatus)(this.DeviceWinStatus == 0 ? 0 : 1);
                    return true;
                }
            }
            return false;
        }

        public bool OnMirrorControlGetScreenRotation(string deviceID, out WindowScreenRotation wsr)
        {
            wsr = WindowScreenRotation.ROTATION_0;
            if (!string.IsNullOrEmpty(deviceID) && this.curControlDevice is object)
            {
                // The stored rotation number is cast straight to the enum.
                if (this.curControlDevice.ID == deviceID || this.curControlDevice.IP == deviceID)
                {
                    wsr = (WindowScreenRotation)this.screenRotation;
                    return true;
                }
            }
            return false;
        }

        public bool OnMirrorControlSetMousePoint(string deviceID, int value)
        {
            if (!string.IsNullOrEmpty(deviceID) && this.curControlDevice is object)
            {
                // The aim point moves only when the ID or IP matches the current device.
                if (this.curControlDevice.ID == deviceID || this.curControlDevice.IP == deviceID)
                {
                    this.InterOnMirrorControlSetMousePoint(value);
                    return true;
                }
            }
            return false;
        }

        private void BindWebConnectEvents(bool bind)
        {
            // Reads the property, not the field, so callers must change the field between an
            // unbind and a bind. The channel is optional; without one only frame and text events
            // are handled.
            WebMiraData data = this.MiraData;
            if (data == null)
            {
                return;
            }
            if (bind)
            {
                data.MiraData += this.OnMiraData;
                data.MiraMessage += this.OnMiraMessage;
                if (data.Channel != null)
                {
                    data.Channel.ChannelMessage += this.OnChannelMessage;
                }
            }
            else
            {
                data.MiraData -= this.OnMiraData;
                data.MiraMessage -= this.OnMiraMessage;
                if (data.Channel != null)
                {
                    data.Channel.ChannelMessage -= this.OnChannelMessage;
                }
            }
        }

        private void OnMiraMessage(WebMiraData sender, string message)
        {
            this.log.InfoFormat("OnMiraMessage Message={0}", message);
            if (string.IsNullOrEmpty(message))
            {
                return;
            }
            // Messages are handled by prefix, and each Substring length equals its prefix:
            // "cmd-Rotation-Resp:" has 18 characters, so "cmd-Rotation-Resp:1" passes "1".
            // "Closed" ends a WebSocket session by setting the type to None.
            if (message == "Closed" && this.MirroringType == MirrorContentForm.MirrorType.WebSocket)
            {
                this.MirroringType = MirrorContentForm.MirrorType.None;
            }
            else if (message.StartsWith("cmd-Rotation-Resp:"))
            {
                this.ParseScreenRotationChangeMessage(sender, message.Substring(18));
            }
            else if (message.StartsWith("cmd_abs_start_resp:"))
            {
                this.PasrseAbsStateMessage(message.Substring(19));
            }
            else if (message.StartsWith("{"))
            {
                // A JSON message is acted on only when its Action is TopAppChanged; the package
                // name then takes the same path as the channel message with that action.
                object json = JsonConvert.DeserializeObject(message);
                if (JsonHelper.GetJsonItemStrValue(json as JToken, "Action") == "TopAppChanged")
                {
                    this.OnWebMessageReceived("TopAppChanged", JsonHelper.GetJsonItemStrValue(json as JToken, "PackageName"));
                }
            }
            else if (message.StartsWith("cmd_ScreenStateNotify_req:"))
            {
                string state = message.Substring(26);
                this.OnWebMessageReceived("ScreenStateNotify", state);
            }
        }

        private void ParseScreenRotationChangeMessage(WebMiraData dataSender, string val)
        {
            if (string.IsNullOrEmpty(val))
            {
                return;
            }
            this.log.DebugFormat("ScreenRotationChange: {0}.", val);
            int rotation = 0;
            // Values that are not numbers are ignored. After the device-specific remap, only a
            // change does anything: in game mode with the screen on, the layout is pushed again
            // for the new orientation; otherwise the keyboard overlay is hidden.
            if (int.TryParse(val, out rotation))
            {
                rotation = this.SpecialDeviceChangeRotation(dataSender, rotation);
                if (this.screenRotation != rotation)
                {
                    this.screenRotation = rotation;
                    this.SafeBeginInvokeCallback(() =>
                    {
                        if (this.IsGameMode && !this.ScreenIsOff)
                        {
                            this.EnterGameMode(this.curControlDevice?.CtrlIdentify ?? "");
                        }
                        else
                        {
                            this.HideKeyboard();
                        }
                    });
                }
            }
        }

        private int SpecialDeviceChangeRotation(WebMiraData dataSender, int rotation)
        {
            // One brand and model, matched by string, report rotation with a different numbering:
            // 2 becomes 1, 1 becomes 2, 0 becomes 3 and any other value 0. Every other device
            // passes through unchanged.
            if (dataSender?.Channel?.DeviceInfo.Brand == "KORIDY" && dataSender != null)
            {
                if (dataSender.Channel?.DeviceInfo.Model?.Contains("kimi") == true)
                {
                    switch (rotation)
                    {
                        case 2:
                            return 1;
                        case 1:
                            return 2;
                        case 0:
                            return 3;
                    }
                    return 0;
                }
            }
            return rotation;
        }

        private void PasrseAbsStateMessage(string val)
        {
            // Only the state "0" opens the dialog; when the user confirms with OK, the phone gets
            // the cmd_jump_abs_set_req: command.
            if (val != "0")
            {
                return;
            }
            this.SafeBeginInvokeCallback(() =>
            {
                PreciseGameTipForm tipForm = new PreciseGameTipForm();
                if (tipForm.ShowDialog(this) == DialogResult.OK)
                {
                    this.MiraData?.SendMessage("cmd_jump_abs_set_req:");
                }
            });
        }

        private void OnMiraData(WebMiraData sender, WebImageReceivedEventArgs args)
        {
            // Returns at once when the event carries neither a native frame nor an image.
            if (args.FramePtr == IntPtr.Zero && args.Image == null)
            {
                return;
            }
            if (args != null && args.NewSize.Width > 0 && args.NewSize.Height > 0)
            {
                // Height and Width are integers, so the ratio is truncated before it is compared
                // with 1.97: 2340/1080 gives 2 and marks a full-screen phone, while 2100/1080
                // gives 1 and does not. This method only ever sets the flag; OnMirrorTypeChanged
                // clears it when the type returns to None.
                if (args.NewSize.Height / args.NewSize.Width > 1.97f)
                {
                    this.IsFullScreenPhone = true;
                }
            }
            if (AppSettings.DirectCollectVideo == 1 && sender.IsDirectCollectVideoMode)
            {
                if (args.NewSize.Width > 0 && args.NewSize.Height > 0)
                {
                    // In direct-capture mode orientation comes from the frame: wider than tall
                    // gives rotation 1, otherwise 0. The full-screen test then divides the long
                    // side by the short side.
                    this.screenRotation = args.NewSize.Width > args.NewSize.Height ? 1 : 0;
                    if ((args.NewSize.Height / args.NewSize.Width > 1.97f && this.screenRotation == 0) || (this.screenRotation == 1 && args.NewSize.Width / args.NewSize.Height > 1.97f))
                    {
                        this.IsFullScreenPhone = true;
                    }
                }
            }
            // The first frame of a session logs once and lets the parent check auto-fullscreen.
            if (!this.firstImageGot)
            {
                this.log.Info("Got first image.");
                this.firstImageGot = true;
                this.ParentMirrorForm?.CheckAutoFullscreen();
            }
            // Native frame path. The buffer is drawn and then freed with Marshal.FreeHGlobal
            // inside the callback, and the pointer is zeroed after that. It is drawn once per
            // event: after the resize when UpdateSize is set, otherwise after the panel check. The
            // session ID is read first, so the frame goes to this form's renderer.
            if (args.FramePtr != IntPtr.Zero)
            {
                ulong sessionID = this.ParentMirrorForm.FormSessionID;
                this.SafeInvokeCallback(() =>
                {
                    if (args.UpdateSize)
                    {
                        this.log.InfoFormat("Need update size for frame data. sessionID={0}", sessionID);
                        if (AppSettings.LandScapeLiveMode)
                        {
                            // Live mode widens a full-screen phone's frame to 16:9 at the same
                            // height: height 1080 gives width 1920. StartLiveMode then turns the
                            // size to landscape.
                            int liveWidth = (int)(args.NewSize.Height * 1.7777778f);
                            args.NewSize = this.IsFullScreenPhone ? new Size(liveWidth, args.NewSize.Height) : args.NewSize;
                            this.StartLiveMode(args.NewSize);
                        }
                        else
                        {
                            this.ShowScreenSize = this.ViewRotate % 2 == 0 ? args.NewSize : new Size(args.NewSize.Height, args.NewSize.Width);
                        }
                        ChromecastLib.UpdateSDLWindowEx(args.FramePtr, args.FrameSize, sessionID);
                        this.UpdateRegion(false);
                        // A size change during this form's recording stops the recording with
                        // automatic restart.
                        if (Recorder.Recording && (this.ParentMirrorForm?.IsMeRecording ?? false))
                        {
                            this.StopRec(true);
                        }
                    }
                    if (this.ShowingPanelIndex != MirrorContentForm.PanelIndex.MirrorShow && this.ShowingPanelIndex != MirrorContentForm.PanelIndex.ScreenOff)
                    {
                        this.ShowPanel(MirrorContentForm.PanelIndex.MirrorShow, -1, -1);
                    }
                    if (!args.UpdateSize)
                    {
                        ChromecastLib.UpdateSDLWindowEx(args.FramePtr, args.FrameSize, sessionID);
                    }
                    Marshal.FreeHGlobal(args.FramePtr);
                    args.FramePtr = IntPtr.Zero;
                });
                return;
            }
            // Managed image path, through the Begin variant of the invoke callback; the image is
            // assigned to the render window, which is made visible.
            this.SafeBeginInvokeCallback(() =>
            {
                this.RenderWindow.Visible = true;
                if (args.UpdateSize)
                {
                    if (AppSettings.LandScapeLiveMode)
                    {
                        int liveWidth = (int)(args.NewSize.Height * 1.7777778f);
                        args.NewSize = this.IsFullScreenPhone ? new Size(liveWidth, args.NewSize.Height) : args.NewSize;
                        this.StartLiveMode(args.NewSize);
                    }
                    else
                    {
                        this.ShowScreenSize = this.ViewRotate % 2 == 0 ? args.NewSize : new Size(args.NewSize.Height, args.NewSize.Width);
                    }
                    // DeviceWinStatus becomes 0 for a shown size wider than tall, otherwise 1.
                    this.DeviceWinStatus = this.ShowScreenSize.Width > this.ShowScreenSize.Height ? 0 : 1;
                    this.UpdateRegion(false);
                }
                if (Recorder.Recording && this.recordingThis && args.UpdateSize)
                {
                    this.StopRec(true);
                }
                this.RenderWindow.Image = args.Image;
                if (this.ShowingPanelIndex != MirrorContentForm.PanelIndex.MirrorShow && this.ShowingPanelIndex != MirrorContentForm.PanelIndex.ScreenOff)
                {
                    this.ShowPanel(MirrorContentForm.PanelIndex.MirrorShow, -1, -1);
                }
            });
        }

        private void StartLiveMode(Size size)
        {
            // The larger side becomes the width, so 1080×1920 turns into 1920×1080. The broadcast
            // size is sent only while ChromecaseFirstCallBack is unset, and setting it afterwards
            // keeps later calls from sending it again.
            Size liveSize = size.Width > size.Height ? new Size(size.Width, size.Height) : new Size(size.Height, size.Width);
            if (!ChromecastServiceMgr.ChromecaseFirstCallBack)
            {
                ChromecastServiceMgr.SetBroadcastSize(liveSize.Width, liveSize.Height);
                ChromecastServiceMgr.ChromecaseFirstCallBack = true;
            }
            this.ShowScreenSize = new Size(liveSize.Width, liveSize.Height);
        }

        private void OnChannelMessage(WebChannel sender, string message)
        {
            try
            {
                this.log.InfoFormat("OnChannelMessage message={0}", message);
                // Open and close notices are logged and not handled further.
                if (message == "Closed" || message == "Opened")
                {
                    this.log.InfoFormat("Channel closed, {0}.", sender.IP);
                    return;
                }
                this.log.Debug("ChannelMessage: " + message);
                // Any parse or dispatch error is caught and logged with the channel's address and
                // the message.
                object json = JsonConvert.DeserializeObject(message);
                string action = JsonHelper.GetJsonItemStrValue(json as JToken, "Action");
                if (WebPhoneMessage.IsWebPhoneMessage(action))
                {
                    // Phone notifications are shown only when the setting is on and the parsed
                    // message is valid.
                    if (AppSettings.ControlShowNotification)
                    {
                        WebPhoneMessage wpm = JsonHelper.JsonToWebPhoneMessage(json as JToken);
                        if (wpm != null && wpm.IsValid)
                        {
                            this.OnWebPhoneMessageReceived(wpm);
                        }
                    }
                }
                else if (action == "IfNotifyServiceEnabledRsp")
                {
                    this.OnWebMessageReceived("IfNotifyServiceEnabled", JsonHelper.GetJsonItemStrValue(json as JToken, "IsOpen"));
                }
                else if (action == "IfReverseControlModeEnabledRsp")
                {
                    this.OnWebMessageReceived("IfReverseControlModeEnabledRsp", JsonHelper.GetJsonItemStrValue(json as JToken, "IsOpen"));
                }
                else if (action == "ScreenStateNotify")
                {
                    this.OnWebMessageReceived("ScreenStateNotify", JsonHelper.GetJsonItemStrValue(json as JToken, "State"));
                }
                else if (action == "InputFocusChange")
                {
                    this.OnWebMessageReceived("InputFocusChange", JsonHelper.GetJsonItemStrValue(json as JToken, "HaveFocus"));
                }
                else if (action == "InputDisable")
                {
                    this.OnWebMessageReceived("InputDisable", "");
                }
                else if (action == "TopAppChanged")
                {
                    this.OnWebMessageReceived("TopAppChanged", JsonHelper.GetJsonItemStrValue(json as JToken, "PackageName"));
                }
            }
            catch (Exception ex)
            {
                this.log.ErrorFormat("Errored: {0}, {1}, {2}.", ex.Message, sender.IPPort, message);
            }
        }

        private void OnWebPhoneMessageReceived(WebPhoneMessage wpm)
        {
            // Notifications are shown only for accounts authorised for them.
            if (RegisterMgr.CheckOperAuthoried(AuthoriedOper.PhoneNotify))
            {
                this.SafeInvokeCallback(() =>
                {
                    NotificationMessageForm.ShowNotifyMessage(wpm);
                    // After the popup is shown, focus goes back to the display control when the
                    // mirror panel is showing and the phone reports a focused input field.
                    if (this.ShowingPanelIndex == MirrorContentForm.PanelIndex.MirrorShow && this.HaveInputFocus && this.displayCtrl != null)
                    {
                        this.displayCtrl.Focus();
                    }
                });
            }
        }

        private void OnWebMessageReceived(string msg, string val)
        {
            if (msg == "IfNotifyServiceEnabled")
            {
                this.log.InfoFormat("Notified msg enabled, {0}.", val ?? "null");
                // The compare ignores case: "true" or "True" clears the tip flag; any other value,
                // null included, sets it.
                this.needNotificationTip = string.Compare(val, "True", true) != 0;
            }
            else if (msg == "IfReverseControlModeEnabledRsp")
            {
                this.log.InfoFormat("Reverse control mode enabled, {0}.", val ?? "null");
                // Same rule as above, applied to the reverse-control tip.
                this.needReverseControlTip = string.Compare(val, "True", true) != 0;
            }
            else if (msg == "ScreenStateNotify")
            {
                this.log.DebugFormat("Screen state; {0}.", val ?? "null");
                // "0" means the screen is off. Every state then re-runs the keyboard logic: only
                // "2" in game mode enters game mode, and every other state hides the overlay.
                this.ScreenIsOff = val == "0";
                this.SafeInvokeCallback(() =>
                {
                    if (val == "2" && this.IsGameMode)
                    {
                        this.EnterGameMode(this.curControlDevice?.CtrlIdentify);
                    }
                    else
                    {
                        this.HideKeyboard();
                    }
                });
            }
            else if (msg == "InputFocusChange")
            {
                this.log.DebugFormat("InputFocusChange: {0}.", val ?? "null");
                // The focus flag is true only for a case-insensitive "True"; a change updates
                // input monitoring.
                this.HaveInputFocus = string.Compare(val, "True", true) == 0;
            }
            else if (msg == "InputDisable")
            {
                this.log.Debug("Input disabled.");
                // Input monitoring is turned on, and the next input restarts the mirror keyboard
                // through CheckInputDisabled.
                this.inputDisabled = true;
                this.SafeBeginInvokeCallback(() => this.MonitorInput(true));
            }
            else if (msg == "TopAppChanged")
            {
                // A listed package on top of a game keeps the game's name and layout and only
                // pushes them again. Otherwise the new package becomes curTopAppName, and game
                // mode is on only when reverse control is connected and the package is a known
                // game.
                if (this.notGamePack.Contains(val) && this.IsGameMode)
                {
                    this.EnterGameMode(this.curControlDevice.CtrlIdentify);
                    return;
                }
                this.curTopAppName = val;
                this.SafeInvokeCallback(() =>
                {
                    this.IsGameMode = this.ReverseControlConnected && GameHelper.PackageIsGame(val);
                    this.log.InfoFormat("TopAPP: {0},  game: {1}.", this.curTopAppName, this.IsGameMode ? "Yes" : "No");
                    if (this.IsGameMode)
                    {
                        this.EnterGameMode(this.curControlDevice.CtrlIdentify);
                        return;
                    }
                    // Outside game mode, right-mouse aiming is turned off and the normal hand
                    // cursor is restored.
                    if (this.displayCtrl != null)
                    {
                        this.displayCtrl.RightMouseTouching = false;
                        this.displayCtrl.Cursor = CustomCursors.HandNormal;
                    }
                    this.HideKeyboard();
                });
            }
        }

        private void HideKeyboard()
        {
            // Leaves setting mode, hides the overlay and clears its layout, so the next
            // InterShowKeyboard reloads from GameHelper.
            if (this.kbSetWindow != null)
            {
                this.kbSetWindow.IsSetting = false;
                this.kbSetWindow.Visibility = System.Windows.Visibility.Hidden;
                this.kbSetWindow.LoadKeyboardData(null);
                this.kbSetWindow.Hide();
            }
        }

        private void BindRecEvents(bool bind)
        {
            if (bind)
            {
                // The recorder's events are static and reach every mirror form, so each handler
                // below first checks recordingThis.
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
            // Only the form that owns the recording reports the error, and it gives up ownership
            // first.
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
                // A stop reported by the recorder is finished through StopRec, which passes the
                // stored auto-restart flag back so it is kept.
                this.SafeInvokeCallback(() => this.StopRec(this.AutoStartRecWhenStopped));
            }
        }

        private void OnRecCompleted(string sessionID, Zenvitor.Utils.Record.MediaInfo mi)
        {
            // A completed recording either restarts at once, when auto-restart was requested, or
            // shows the result window when no recording is running and no form is fullscreen.
            // Without a file name in the media info, the file is looked up by session and passed
            // with true.
            if (!this.recordingThis)
            {
                return;
            }
            this.log.Info("Rec completed: " + sessionID);
            this.recordingThis = false;
            if (this.AutoStartRecWhenStopped)
            {
                this.log.Info("Auto starting rec...");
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

        private void StartRec()
        {
            // Recording needs a live mirroring session and no playback, and only one recording may
            // run at a time.
            if (!this.Mirroring || this.Playing)
            {
                return;
            }
            if (Recorder.Recording)
            {
                return;
            }
            this.AutoStartRecWhenStopped = false;
            // Natively rendered sessions (the ChromeCast type, or WebSocket sessions that deliver
            // frame data) also switch on recording in the native renderer; image-based WebSocket
            // sessions only start the Recorder.
            if (this.MirroringType == MirrorContentForm.MirrorType.ChromeCast || (this.MirroringType == MirrorContentForm.MirrorType.WebSocket && this.MiraData.UsingFrameData))
            {
                if (Recorder.StartRecording(this.ParentMirrorForm.FormSessionID, false))
                {
                    this.recordingThis = true;
                    ChromecastLib.SetRecordingEx(1, this.ParentMirrorForm.FormSessionID);
                }
            }
            else if (this.MirroringType == MirrorContentForm.MirrorType.WebSocket && Recorder.StartRecording(this.ParentMirrorForm.FormSessionID, false))
            {
                this.recordingThis = true;
            }
        }

        private void StopRec(bool autoStartRec)
        {
            // The native recording switch is turned off on every call; the Recorder is stopped
            // only when it is running and not already stopping.
            this.AutoStartRecWhenStopped = autoStartRec;
            ChromecastLib.SetRecordingEx(0, this.ParentMirrorForm.FormSessionID);
            if (Recorder.Recording && !Recorder.Stopping)
            {
                Recorder.StopRecording();
            }
        }

        private void MonitorInput(bool monitor)
        {
            // Input is monitored only while the form is visible, monitoring was requested and
            // reverse control is connected.
            if (this.Visible & monitor && this.ReverseControlConnected)
            {
                this.displayCtrl.MonitorInput = true;
            }
            else
            {
                this.displayCtrl.MonitorInput = false;
            }
        }

        private void OnScreenIsOffChanged()
        {
            this.displayCtrl.NeedLightScreen = this.ScreenIsOff;
            // Without the ScreenOffTip authorisation the panels switch directly: off replaces
            // StartNowTip or MirrorShow with ScreenOff, and on always returns to MirrorShow.
            if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.ScreenOffTip))
            {
                if (this.ScreenIsOff)
                {
                    if (this.ShowingPanelIndex == MirrorContentForm.PanelIndex.StartNowTip)
                    {
                        this.SwithShowingPanel(MirrorContentForm.PanelIndex.StartNowTip, MirrorContentForm.PanelIndex.ScreenOff);
                    }
                    else
                    {
                        this.SwithShowingPanel(MirrorContentForm.PanelIndex.MirrorShow, MirrorContentForm.PanelIndex.ScreenOff);
                    }
                }
                else
                {
                    this.SwithShowingPanel(MirrorContentForm.PanelIndex.ScreenOff, MirrorContentForm.PanelIndex.MirrorShow);
                }
            }
            // A dark screen hides the keyboard; a screen that turns on while a game is in front
            // enters game mode again.
            if (this.ScreenIsOff)
            {
                this.HideKeyboard();
            }
            else if (this.IsGameMode && GameHelper.PackageIsGame(this.curTopAppName))
            {
                this.EnterGameMode(this.CurControlDevice?.CtrlIdentify);
            }
        }

        private void BindDisplayCtrlEvents(bool bind)
        {
            // Text and single-character input from the display control reach the device through
            // these handlers while the form is shown.
            if (this.displayCtrl != null)
            {
                if (bind)
                {
                    this.displayCtrl.StringInputed += this.OnStringInputed;
                    this.displayCtrl.CharInputed += this.OnCharInputed;
                }
                else
                {
                    this.displayCtrl.StringInputed -= this.OnStringInputed;
                    this.displayCtrl.CharInputed -= this.OnCharInputed;
                }
            }
        }

        private void OnDisplayPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            string deviceIdentify = this.curControlDevice.CtrlIdentify;
            if (string.IsNullOrEmpty(deviceIdentify))
            {
                return;
            }
            // Arrow keys (37–40) and Tab (9), by Windows virtual-key code, are seen here as
            // key-down only and sent to the device as character events.
            int keyCode = (int)e.KeyCode;
            if ((37 <= keyCode && keyCode <= 40) || keyCode == 9)
            {
                this.log.DebugFormat("Key board arrow down direct: {0}.", keyCode);
                MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.CHAR_TYPE, keyCode, 0);
            }
        }

        private void OnKeyDownEx(int virualKey)
        {
            // Key-down path used in game mode and by GameKeyDown. First the aim key toggles
            // aiming, then digits (48–57), letters (65–90) and the layout's special keys go to the
            // device with last argument 0, then direction keys start the repeat timer, and last
            // Alt moves the aim point while aiming.
            string deviceIdentify = this.curControlDevice.CtrlIdentify;
            if (string.IsNullOrEmpty(deviceIdentify))
            {
                return;
            }
            this.displayCtrl.SomeKeyIsDown = true;
            bool isAimKey = false;
            if (this.IsGameMode && !this.displayCtrl.LeftMouseIsDown)
            {
                KeyboardUIData.KeyData altKey = this.kbSetWindow?.Data?.GetKeyData(18);
                KeyboardUIData.AimData aim = this.kbSetWindow?.Data?.Aim;
                // isAimKey can be true only when aim is not null, since a null aim makes aim?.Key
                // null, which never equals an int; the member accesses on aim below depend on
                // this.
                isAimKey = aim?.Key == virualKey;
                if (isAimKey && !this.displayCtrl.LeftMouseIsDown)
                {
                    this.isAiming = !this.isAiming;
                    // With Alt held and an Alt key in the layout, the aim point starts at that
                    // key's centre; otherwise it starts at the aim area's configured point.
                    if (this.displayCtrl.AltGameKeyIsDown && altKey != null)
                    {
                        this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * altKey.HCenter), (int)(this.displayCtrl.Height * altKey.VCenter));
                    }
                    else
                    {
                        this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * aim.PointX), (int)(this.displayCtrl.Height * aim.PointY));
                    }
                    this.displayCtrl.RightMouseTouching = this.isAiming;
                    this.displayCtrl.SensX = aim.SensX;
                    this.displayCtrl.SensY = aim.SensY;
                    if (aim != null)
                    {
                        int aimX = (int)(this.displayCtrl.Width * aim.PointX);
                        int aimY = (int)(this.displayCtrl.Height * aim.PointY);
                        MirrorLib.SetAimPointEx(this.curControlDevice.CtrlIdentify, virualKey, new PointStruct() { X = aimX, Y = aimY });
                    }
                    MirrorLib.SendTouchEventAimPointModeEx(this.curControlDevice.CtrlIdentify, TouchEventType.BUTTON_UP);
                    // Aiming saves the system mouse speed and applies the aim sensitivity; ending
                    // it restores the saved speed and puts the cursor back on the aim point.
                    if (this.isAiming)
                    {
                        this.defaultMouseSpeed = SystemInformation.MouseSpeed;
                        SystemOperation.SetMouseSpeed(aim.SensX);
                    }
                    else
                    {
                        if (this.defaultMouseSpeed > 0)
                        {
                            SystemOperation.SetMouseSpeed(this.defaultMouseSpeed);
                        }
                        System.Windows.Forms.Cursor.Position = this.PointToScreen(this.displayCtrl.AimPoint);
                    }
                    // The cursor is hidden while aiming and shows the game cursor otherwise.
                    this.displayCtrl.Cursor = this.isAiming ? CustomCursors.None : CustomCursors.Game;
                }
            }
            // The aim key is used up by the toggle and is not sent as a key.
            if (!isAimKey)
            {
                if (48 <= virualKey && virualKey <= 57)
                {
                    this.log.DebugFormat("Key board num down direct: {0}.", virualKey);
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.DIGIT_TYPE, virualKey, 0);
                }
                else if (65 <= virualKey && virualKey <= 90)
                {
                    this.log.DebugFormat("Key board char down direct: {0}.", virualKey);
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.CHAR_TYPE, virualKey, 0);
                }
                else if (this.IsGameMode && this.kbSetWindow?.Data?.IsSpecialGameKey(virualKey) == true)
                {
                    this.log.DebugFormat("Key board special key down direct: {0}.", virualKey);
                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.CHAR_TYPE, virualKey, 0);
                }
            }
            if (this.IsGameMode)
            {
                this.downKey = virualKey;
                this.keyDownCount++;
                // Only the first key-down of a run arms the timer. A second key-down, from another
                // key or the system's auto-repeat, raises the count to 2, and the next tick stops
                // the timer: press W and the count is 1, the next key-down makes it 2.
                if (this.keyDownCount == 1)
                {
                    this.thisDownKey = virualKey;
                    if (this.keydownTimer == null)
                    {
                        // Created once with a 5 ms interval and then reused. While one digit or
                        // letter stays held, each tick resends its down event, and the timer stops
                        // after 200 ticks or as soon as the run condition fails.
                        this.keydownTimer = new System.Windows.Forms.Timer() { Interval = 5 };
                        this.keydownTimer.Tick += (object sender, EventArgs e) =>
                        {
                            this.keydownTimerTickCount++;
                            if (this.keyDownCount == 1 && this.downKey == this.thisDownKey)
                            {
                                if (48 <= this.thisDownKey && this.thisDownKey <= 57)
                                {
                                    this.log.DebugFormat("Key board num down auto: {0}.", this.thisDownKey);
                                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.DIGIT_TYPE, this.thisDownKey, 0);
                                }
                                else if (65 <= this.thisDownKey && this.thisDownKey <= 90)
                                {
                                    this.log.DebugFormat("Key board char down auto: {0}.", this.thisDownKey);
                                    MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.CHAR_TYPE, this.thisDownKey, 0);
                                }
                                if (this.keydownTimerTickCount >= 200)
                                {
                                    this.keydownTimer.Stop();
                                }
                            }
                            else
                            {
                                this.keydownTimer.Stop();
                            }
                        };
                    }
                    // Only the layout's direction keys start repetition, and each new start resets
                    // the tick count.
                    if (this.kbSetWindow?.Data?.IsDirectionKey(virualKey) == true)
                    {
                        this.keydownTimerTickCount = 0;
                        this.keydownTimer.Start();
                    }
                }
            }
            // AltGameKeyIsDown keeps repeated Alt key-downs from running this block again. While
            // aiming, the aim point and cursor jump to the Alt key's centre, worked in client-size
            // pixels.
            if (virualKey == 18 && !this.displayCtrl.AltGameKeyIsDown)
            {
                this.displayCtrl.AltGameKeyIsDown = true;
                KeyboardUIData.KeyData altKey = this.kbSetWindow?.Data?.GetKeyData(18);
                if (altKey != null && this.IsGameMode && this.displayCtrl.RightMouseTouching)
                {
                    this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.ClientSize.Width * altKey.HCenter), (int)(this.displayCtrl.ClientSize.Height * altKey.VCenter));
                    System.Windows.Forms.Cursor.Position = this.displayCtrl.PointToScreen(this.displayCtrl.AimPoint);
                    this.rightMouseAlt = true;
                }
            }
        }

        private void OnKeyUpEx(int virualKey)
        {
            // The counters are reset before the device check, so the repeat timer stops on its
            // next tick even when no device is set.
            this.keyDownCount = 0;
            this.downKey = 0;
            this.thisDownKey = 0;
            string deviceIdentify = this.curControlDevice?.CtrlIdentify;
            if (string.IsNullOrEmpty(deviceIdentify))
            {
                return;
            }
            // Key-up mirrors key-down: the same key groups are sent with last argument 1.
            this.displayCtrl.SomeKeyIsDown = false;
            if (48 <= virualKey && virualKey <= 57)
            {
                this.log.DebugFormat("Key board num up direct: {0}.", virualKey);
                MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.DIGIT_TYPE, virualKey, 1);
            }
            else if (65 <= virualKey && virualKey <= 90)
            {
                this.log.DebugFormat("Key board char up direct: {0}.", virualKey);
                MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.CHAR_TYPE, virualKey, 1);
            }
            else if (this.IsGameMode && this.kbSetWindow?.Data?.IsSpecialGameKey(virualKey) == true)
            {
                this.log.DebugFormat("Key board special key up direct: {0}.", virualKey);
                MirrorLib.SendKeybdEventEx(deviceIdentify, KeybdEventType.CHAR_TYPE, virualKey, 1);
            }
            // Releasing Alt clears both Alt flags; while aiming with an Alt key in the layout, the
            // aim point and cursor return to the aim area's centre.
            if (virualKey == 18)
            {
                this.rightMouseAlt = false;
                this.displayCtrl.AltGameKeyIsDown = false;
                if (this.kbSetWindow?.Data?.HasAltKey == true && this.IsGameMode && this.displayCtrl.RightMouseTouching)
                {
                    KeyboardUIData.AimData aim = this.kbSetWindow?.Data?.Aim;
                    if (aim != null)
                    {
                        this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * aim.HCenter), (int)(this.displayCtrl.Height * aim.VCenter));
                        System.Windows.Forms.Cursor.Position = this.displayCtrl.PointToScreen(this.displayCtrl.AimPoint);
                    }
                }
            }
        }

        private void OnKeyInputed(int virtualKey)
        {
            this.log.InfoFormat("Android OnKeyInputed virtualKey={0}", virtualKey);
            if (this.ReverseControlConnected && this.curControlDevice != null)
            {
                int androidKey;
                // Keys with an Android mapping clear the input-disabled state and are sent as
                // characters; other keys are forwarded as Windows message 257 (WM_KEYUP).
                if (KeyBoardHelper.VirtualKeyToAndroidDefined(virtualKey, out androidKey))
                {
                    this.CheckInputDisabled();
                    this.curControlDevice.InputMirrorKeybdCharEx(androidKey);
                }
                else
                {
                    KeyBoardHelper.KeyboardMsgToMirrorControl(this.curControlDevice.CtrlIdentify, 257, virtualKey, this.HaveInputFocus);
                }
            }
        }

        private void OnStringInputed(string str)
        {
            if (this.ReverseControlConnected)
            {
                // Whole strings go to the device after the input-disabled check; with no device
                // the call is skipped.
                this.CheckInputDisabled();
                this.curControlDevice?.InputMirrorKeybdStringEx(str);
            }
        }

        private void OnCharInputed(char ch)
        {
            if (this.ReverseControlConnected && this.curControlDevice != null)
            {
                // Backspace and carriage return are sent as characters. Character 22, the control
                // code that Ctrl+V types, is forwarded as message 258 (WM_CHAR); all other
                // characters are ignored here.
                if (ch == '\b' || ch == '\r')
                {
                    this.CheckInputDisabled();
                    this.curControlDevice.InputMirrorKeybdCharEx(ch);
                }
                else if (ch == (char)22)
                {
                    KeyBoardHelper.KeyboardMsgToMirrorControl(this.curControlDevice.CtrlIdentify, 258, ch, this.HaveInputFocus);
                }
            }
        }

        private void CheckInputDisabled()
        {
            if (this.inputDisabled)
            {
                this.inputDisabled = false;
                // The keyboard restart runs on a worker thread, so input handling does not wait
                // for the device.
                Task.Factory.StartNew(() =>
                {
                    this.curControlDevice?.StartMirrorKeybdEx();
                });
            }
        }

        private void OnDeviceConnectInfoChanged(int type, int status)
        {
            // Type 0 is playback, where status 3 means stopped. Type 1 is mirroring, where status
            // 2 means connected. On a connecting report the type is set before the flags, so the
            // connected page already knows the cast is ChromeCast when it asks for the user's consent.
            if (type == 0 ? status != 3 : type == 1 && status == 2)
            {
                this.MirroringType = MirrorContentForm.MirrorType.ChromeCast;
            }
            if (type == 0)
            {
                this.Playing = !(status == 3);
            }
            else if (type == 1)
            {
                this.Mirroring = status == 2;
            }
            // Either activity starts a session: first-image tracking is reset, device control is
            // started silently when there is no device yet, and the parent checks auto-fullscreen.
            if (this.Mirroring || this.Playing)
            {
                this.MirroringType = MirrorContentForm.MirrorType.ChromeCast;
                this.firstImageGot = false;
                if (this.curControlDevice == null)
                {
                    this.StartMirrorControlSilently();
                }
                this.ParentMirrorForm?.CheckAutoFullscreen();
            }
            // With both off, the ChromeCast type returns to None (a WebSocket type is left as it
            // is), and the shown size and view rotation are reset.
            if (!this.Mirroring && !this.Playing)
            {
                if (this.MirroringType == MirrorContentForm.MirrorType.ChromeCast)
                {
                    this.MirroringType = MirrorContentForm.MirrorType.None;
                }
                this.ShowScreenSize = Size.Empty;
                this.ViewRotate = 0;
            }
        }

        protected override void OnPlayingChanged()
        {
            base.OnPlayingChanged();
            // Recording of this form stops when playback ends; the render window is visible while
            // either activity runs.
            if (Recorder.Recording && !this.Playing && this.recordingThis)
            {
                this.StopRec(false);
            }
            this.RenderWindow.Visible = this.Mirroring || this.Playing;
        }

        protected override void OnMirroringChanged()
        {
            base.OnMirroringChanged();
            // When mirroring ends, the enter-key overlay is hidden through the Begin variant of
            // the invoke callback.
            if (this.enterKeySetWindow != null && !this.Mirroring)
            {
                this.log.InfoFormat("OnMirroringChanged EnterKeyPoint={0}", AppSettings.EnterKeyPoint);
                this.SafeBeginInvokeCallback(() => this.enterKeySetWindow.Hide());
            }
            if (Recorder.Recording && !this.Mirroring && this.recordingThis)
            {
                this.StopRec(false);
            }
            this.SafeInvokeCallback(() =>
            {
                this.RenderWindow.Visible = this.Mirroring || this.Playing;
                if (this.RenderWindow.Visible)
                {
                    this.RenderWindow.Refresh();
                }
                if (this.curControlDevice != null)
                {
                    // Reverse control on the display is enabled only while it is connected and
                    // mirroring is on.
                    this.displayCtrl?.EnabledReverseControl(this.ReverseControlConnected && this.Mirroring, this.curControlDevice.IsUSB);
                }
            });
        }

        protected override void OnMirrorTypeChanged(MirrorContentForm.MirrorType oldType, MirrorContentForm.MirrorType newType)
        {
            this.log.Info("OnMirrorTypeChanged Start ");
            // An unchanged type returns before popups are told anything; during program exit only
            // the popup notice is raised.
            if (oldType == newType)
            {
                return;
            }
            this.NotifyClosePopup(this, EventArgs.Empty);
            if (Program.Exiting)
            {
                return;
            }
            if (oldType == MirrorContentForm.MirrorType.WebSocket)
            {
                // Leaving WebSocket releases the native render context of this form's session.
                ChromecastLib.QuitSDLContextEx(this.ParentMirrorForm.FormSessionID);
            }
            this.SafeInvokeCallback(() =>
            {
                this.RenderWindow.Image = null;
            });
            // The image, rotation and first-image flag are cleared for the new session.
            this.screenRotation = 0;
            this.firstImageGot = false;
            if (newType != MirrorContentForm.MirrorType.None && !RegisterMgr.IsVip)
            {
                BehaviorData.AddCount("free_android_used", 1);
            }
            // A new WebSocket session asks the phone whether its notification service is enabled
            // (the reply sets needNotificationTip), shows the start-tip panel and marks mirroring.
            // With no device, StartMirrorControlSilently connects and runs ShowTips itself;
            // otherwise ShowTips runs on a worker at once.
            if (newType == MirrorContentForm.MirrorType.WebSocket)
            {
                BehaviorData.AddCount("android_apcast_connected", 1);
                WebServiceMgr.SendChannelMessage(this.DeviceIPReal, this.DeviceIPPort, "{\"Action\":\"IfNotifyServiceEnabledReq\"}");
                this.SafeInvokeCallback(() => this.ShowPanel(MirrorContentForm.PanelIndex.StartNowTip, -1, -1));
                this.Mirroring = true;
                if (this.curControlDevice == null)
                {
                    this.StartMirrorControlSilently();
                    return;
                }
                Task.Factory.StartNew(() =>
                {
                    this.ShowTips();
                });
                return;
            }
            if (newType == MirrorContentForm.MirrorType.ChromeCast)
            {
                // A ChromeCast-type session only counts the connection and sends the same
                // notification query.
                BehaviorData.AddCount("android_chromecast_connected", 1);
                WebServiceMgr.SendChannelMessage(this.DeviceIPReal, this.DeviceIPPort, "{\"Action\":\"IfNotifyServiceEnabledReq\"}");
                return;
            }
            // Leaving to None: the tip and full-screen flags are cleared and device control stops.
            // Through the invoke callback the device is dropped, and the parent is reset to a free
            // form when it is the only mirror form, or closed otherwise. The session is stopped
            // and cleared last.
            this.log.InfoFormat("OnMirrorTypeChanged StopControl() curControlDevice={0}", this.curControlDevice == null);
            this.needReverseControlTip = this.needNotificationTip = false;
            this.IsFullScreenPhone = false;
            this.curControlDevice?.StopControl();
            this.SafeInvokeCallback(() =>
            {
                this.HaveInputFocus = false;
                this.curControlDevice = null;
                MirrorForm parentForm = this.ParentMirrorForm;
                if (parentForm != null)
                {
                    if (MirrorFormsMgr.IsTheOnlyForm(parentForm))
                    {
                        this.ShowScreenSize = Size.Empty;
                        this.ViewRotate = 0;
                        MirrorFormsMgr.ResetToFreeForm(parentForm);
                    }
                    else if (!parentForm.IsClosing)
                    {
                        this.log.Info("OnMirrorTypeChanged ParentMirrorForm Close()");
                        this.ParentMirrorForm?.DoClose();
                    }
                }
            });
            if (this.MiraData != null)
            {
                this.MiraData.Stop();
            }
            // Setting MiraData to null also asks for type None, which matches the type already in
            // place.
            this.MiraData = null;
            this.Mirroring = false;
            this.Playing = false;
        }

        protected override void OnShowScreenSizeChanged()
        {
            // A size or rotation change stops this form's recording; RecAutoStartAfterRotate
            // decides whether it restarts.
            if (Recorder.Recording && this.recordingThis)
            {
                this.StopRec(AppSettings.RecAutoStartAfterRotate);
            }
            // For natively rendered sessions the SDL renderer is locked while the form is resized
            // and unlocked right after.
            if (this.MirroringType == MirrorContentForm.MirrorType.ChromeCast || (this.MirroringType == MirrorContentForm.MirrorType.WebSocket && this.MiraData.UsingFrameData))
            {
                ChromecastLib.LockSDLEx();
                this.UpdateMirrorFormForShowSize(this.ShowScreenSize);
                ChromecastLib.UnLockSDLEx();
            }
            else
            {
                this.UpdateMirrorFormForShowSize(this.ShowScreenSize);
            }
        }

        protected override Bitmap GetContentWindowImage(bool cutScreen)
        {
            // The capture runs with the full rectangular region, and the rounded region is put
            // back afterwards, also when the capture throws.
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

        protected override void OnViewRotateChanged()
        {
            base.OnViewRotateChanged();
            // Folds ViewRotate into 0..3 for values of zero or more: 5 gives 1, and -1 gives -1 +
            // 4 = 3. A negative multiple of 4 gives 4, which the display control and the native
            // renderer receive as it is; only the cloud renderer gets it folded to 0.
            int rotate = this.ViewRotate >= 0 ? this.ViewRotate % 4 : this.ViewRotate % 4 + 4;
            this.displayCtrl.Rotate = rotate;
            ChromecastLib.SetDisplayRotateEx(rotate);
            ChromecastLib.ChangeSize();
            if (rotate == 4)
            {
                rotate = 0;
            }
            if (CloudServiceMgr.IsStartCloudScreen)
            {
                CloudLib.WXAgoraSetVideoRenderRotate(rotate);
            }
        }

        protected override void OnDisconnect()
        {
            // Reverse control is cleared first, then the overlay is hidden and recording stopped.
            // The ChromeCast type disconnects its native mirror and playback, a WebSocket session
            // is stopped and cleared, and the type ends as None.
            this.ReverseControlConnected = false;
            if (this.enterKeySetWindow != null)
            {
                this.log.InfoFormat("OnDisconnect EnterKeyPoint={0}", AppSettings.EnterKeyPoint);
                this.SafeBeginInvokeCallback(() => this.enterKeySetWindow.Hide());
            }
            if (Recorder.Recording && this.recordingThis)
            {
                this.StopRec(false);
            }
            if (this.MirroringType == MirrorContentForm.MirrorType.ChromeCast)
            {
                if (this.Mirroring)
                {
                    ChromecastLib.DisconnectAirplayMirrorEx(this.ParentMirrorForm.FormSessionID);
                }
                if (this.Playing)
                {
                    ChromecastLib.DisconnectAirplayEx();
                }
            }
            else if (this.MirroringType == MirrorContentForm.MirrorType.WebSocket)
            {
                if (this.MiraData != null)
                {
                    this.MiraData.Stop();
                }
                this.MiraData = null;
            }
            this.MirroringType = MirrorContentForm.MirrorType.None;
        }

        protected override void OnIsGameModeChanged()
        {
            base.OnIsGameModeChanged();
            // Game mode replaces text input with raw key-down, key-up and preview handlers;
            // leaving it swaps them back, ends aiming and restores the system mouse speed.
            // Removing a handler that is not attached has no effect, so either branch may run
            // first.
            if (this.IsGameMode)
            {
                this.displayCtrl.Cursor = CustomCursors.Game;
                this.displayCtrl.UseImeInput = false;
                this.displayCtrl.KeyInputed -= this.OnKeyInputed;
                this.displayCtrl.KeyDownEx += this.OnKeyDownEx;
                this.displayCtrl.KeyUpEx += this.OnKeyUpEx;
                this.displayCtrl.PreviewKeyDown += this.OnDisplayPreviewKeyDown;
                return;
            }
            this.displayCtrl.Cursor = CustomCursors.HandNormal;
            this.displayCtrl.UseImeInput = true;
            this.displayCtrl.KeyInputed += this.OnKeyInputed;
            this.displayCtrl.KeyDownEx -= this.OnKeyDownEx;
            this.displayCtrl.KeyUpEx -= this.OnKeyUpEx;
            this.displayCtrl.PreviewKeyDown -= this.OnDisplayPreviewKeyDown;
            this.displayCtrl.RightMouseTouching = false;
            this.isAiming = false;
            SystemOperation.ResotreMouseSpeed();
            if (this.keyboardStartTime.HasValue)
            {
                this.keyboardStartTime = null;
            }
        }

        protected override bool OnStartDeviceControlResult(string deviceID, int retCode, bool usb)
        {
            // A base result of false is returned as it is.
            if (!base.OnStartDeviceControlResult(deviceID, retCode, usb))
            {
                return false;
            }
            if (retCode == 0)
            {
                this.ReverseControlConnected = true;
                if (usb && this.curControlDevice != null)
                {
                    // In direct-capture mode a USB device is reached at 127.0.0.1. Its WebSocket
                    // data is started first, and the native video only when that start succeeds
                    // and direct capture is on.
                    this.curControlDevice.IP = AppSettings.DirectCollectVideo == 1 ? "127.0.0.1" : this.curControlDevice.IP;
                    if (this.DirectStartWebSocketData(this.curControlDevice.IP, this.curControlDevice.Port, 1) && AppSettings.DirectCollectVideo == 1)
                    {
                        int result = MirrorControl.StartAndroidVideo(this.curControlDevice, this.curControlDevice.IsUSB, this.curControlDevice.IP);
                        this.log.InfoFormat("StartAndroidVideo result={0}", result);
                    }
                }
            }
            else
            {
                this.ReverseControlConnected = false;
            }
            return true;
        }

        private void ShowTips()
        {
            // Runs on a worker thread and checks every 1.5 s. Slot 0 is the reverse-control tip
            // and slot 1 the notification tip, each shown at most once when its flag is set. A
            // slot advances only once frames have arrived, or at once for non-WebSocket types, so
            // both slots take at least 3 s; the loop stops when mirroring ends or playback starts.
            int tipIndex = 0;
            while (tipIndex < 2)
            {
                if (!this.Mirroring || this.Playing)
                {
                    break;
                }
                Thread.Sleep(1500);
                if (this.MirroringType != MirrorContentForm.MirrorType.WebSocket || this.firstImageGot)
                {
                    if (tipIndex == 0 && this.needReverseControlTip)
                    {
                        this.needReverseControlTip = false;
                        this.SafeInvokeCallback(() =>
                        {
                            if (AppSettings.ControlShowRevTip)
                            {
                                this.ShowReverseControlTip(true);
                            }
                        });
                    }
                    else if (tipIndex == 1 && this.needNotificationTip)
                    {
                        this.needNotificationTip = false;
                        this.SafeInvokeCallback(() =>
                        {
                            if (AppSettings.ControlShowNotifyTip)
                            {
                                this.ShowNotificationTip();
                            }
                        });
                    }
                    tipIndex++;
                }
            }
        }

        protected override void OnReverseControlConnectedChanged()
        {
            base.OnReverseControlConnectedChanged();
            // Any change clears the pending reverse-control tip.
            this.needReverseControlTip = false;
            this.ActiveMirrorInput(this.ReverseControlConnected);
            // The device keyboard is started or stopped on a worker. During program exit a
            // disconnect stops the keyboard and control on the calling thread instead. The usage
            // counter goes up on connect and on disconnect alike.
            if (this.ReverseControlConnected || !Program.Exiting)
            {
                this.log.InfoFormat("Handle mirror lib OnReverseControlConnectedChanged, {0}.", this.ReverseControlConnected.ToString());
                BehaviorData.AddCount((this.curControlDevice?.IsUSB ?? false) ? "free_android_usb" : "free_android_wifi", 1);
                Task.Factory.StartNew(() =>
                {
                    if (this.ReverseControlConnected)
                    {
                        this.curControlDevice?.StartMirrorKeybdEx();
                    }
                    else
                    {
                        this.curControlDevice?.StopMirrorKeybdEx();
                        this.curControlDevice?.StopControl();
                    }
                });
            }
            else
            {
                this.curControlDevice?.StopMirrorKeybdEx();
                this.curControlDevice?.StopControl();
            }
            // The display control is updated when there is a device, or on any disconnect.
            if (this.displayCtrl != null && (this.curControlDevice != null || !this.ReverseControlConnected))
            {
                this.displayCtrl.EnabledReverseControl(this.ReverseControlConnected && this.Mirroring, this.curControlDevice?.IsUSB ?? false);
                this.SafeBeginInvokeCallback(() =>
                {
                    if (this.ReverseControlConnected)
                    {
                        this.displayCtrl.Cursor = this.IsGameMode ? CustomCursors.Game : CustomCursors.HandNormal;
                        // The mouse handlers are added on every connect with a device and removed
                        // on every disconnect, also once the device is gone, so they stay attached once.
                        this.displayCtrl.MouseDown += this.OnDisplayCtrlMouseDown;
                        this.displayCtrl.MouseUp += this.OnDisplayCtrlMouseUp;
                        this.displayCtrl.MouseDoubleClick += this.OnDisplayMouseDouble;
                        this.displayCtrl.SizeChanged += this.OnDisplayCtrlSizeChanged;
                        this.displayCtrl.RightMouseTouchingChanged += this.OnDisplayCtrlRightMouseTouchingChanged;
                    }
                    else
                    {
                        this.displayCtrl.MouseDown -= this.OnDisplayCtrlMouseDown;
                        this.displayCtrl.MouseUp -= this.OnDisplayCtrlMouseUp;
                        this.displayCtrl.MouseDoubleClick -= this.OnDisplayMouseDouble;
                        this.displayCtrl.SizeChanged -= this.OnDisplayCtrlSizeChanged;
                        this.displayCtrl.RightMouseTouchingChanged -= this.OnDisplayCtrlRightMouseTouchingChanged;
                        this.displayCtrl.Cursor = Cursors.Default;
                    }
                });
            }
            // Losing reverse control always ends game mode.
            if (!this.ReverseControlConnected)
            {
                this.IsGameMode = false;
            }
        }

        private void OnDisplayCtrlSizeChanged(object sender, EventArgs e)
        {
            if (this.curControlDevice == null)
            {
                return;
            }
            // Key positions are fractions of the display size, so a resize sends the device the
            // new size and, in game mode, pushes the whole layout again.
            MirrorLib.SetWindowSizeEx(this.curControlDevice.CtrlIdentify, this.displayCtrl.Width, this.displayCtrl.Height);
            if (this.IsGameMode)
            {
                this.EnterGameMode(this.curControlDevice.CtrlIdentify);
            }
        }

        private void OnDisplayCtrlRightMouseTouchingChanged()
        {
            MirrorToolbarForm toolbarForm = this.ParentMirrorForm?.ToolbarForm;
            if (toolbarForm != null)
            {
                // While right-mouse aiming is on, the toolbar does not show itself.
                toolbarForm.AutoShowDisabled = this.displayCtrl.RightMouseTouching;
            }
        }

        private void OnDisplayCtrlMouseDown(object sender, MouseEventArgs e)
        {
            // Outside game mode a press shows the pressed-hand cursor.
            if (this.ReverseControlConnected && !this.IsGameMode)
            {
                this.displayCtrl.Cursor = CustomCursors.HandDown;
            }
            if (e.Button == MouseButtons.Right && !this.displayCtrl.LeftMouseIsDown)
            {
                if (this.curControlDevice == null)
                {
                    return;
                }
                // Outside game mode a right press is sent as END_TYPE with value -1 and last
                // argument 1, and handling ends there.
                if (!this.IsGameMode)
                {
                    MirrorLib.SendKeybdEventEx(this.curControlDevice.CtrlIdentify, KeybdEventType.END_TYPE, -1, 1);
                    return;
                }
                KeyboardUIData.AimData aim = this.kbSetWindow?.Data?.Aim;
                KeyboardUIData.KeyData altKey = this.kbSetWindow?.Data?.GetKeyData(18);
                // Aiming toggles when the aim is bound to the right mouse button (Key -1), or when
                // Alt is held and the layout binds Alt. Without Alt the aim point and sensitivity
                // come from the aim area; with Alt, each right press moves the point between the
                // Alt key's centre and the aim area's centre, tracked by rightMouseAlt.
                if ((aim != null && aim.Key == -1) || (altKey != null && this.displayCtrl.AltGameKeyIsDown))
                {
                    this.isAiming = !this.isAiming;
                    if (!this.displayCtrl.AltGameKeyIsDown && aim != null)
                    {
                        this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * aim.PointX), (int)(this.displayCtrl.Height * aim.PointY));
                        this.displayCtrl.SensX = aim.SensX;
                        this.displayCtrl.SensY = aim.SensY;
                    }
                    else if (this.displayCtrl.AltGameKeyIsDown && altKey != null)
                    {
                        if (!this.rightMouseAlt)
                        {
                            this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * altKey.HCenter), (int)(this.displayCtrl.Height * altKey.VCenter));
                            this.rightMouseAlt = true;
                        }
                        else
                        {
                            if (aim != null)
                            {
                                this.displayCtrl.AimPoint = new System.Drawing.Point((int)(this.displayCtrl.Width * aim.HCenter), (int)(this.displayCtrl.Height * aim.VCenter));
                                System.Windows.Forms.Cursor.Position = this.displayCtrl.PointToScreen(this.displayCtrl.AimPoint);
                            }
                            this.rightMouseAlt = false;
                        }
                    }
                    this.displayCtrl.RightMouseTouching = this.isAiming;
                    if (aim != null)
                    {
                        int aimX = (int)(this.displayCtrl.Width * aim.PointX);
                        int aimY = (int)(this.displayCtrl.Height * aim.PointY);
                        MirrorLib.SetAimPointEx(this.curControlDevice.CtrlIdentify, -1, new PointStruct() { X = aimX, Y = aimY });
                    }
                    // The device's aim point is set from the aim area under key -1, and the touch
                    // is released.
                    MirrorLib.SendTouchEventAimPointModeEx(this.curControlDevice.CtrlIdentify, TouchEventType.BUTTON_UP);
                    if (this.isAiming)
                    {
                        this.defaultMouseSpeed = SystemInformation.MouseSpeed;
                        // aim is null when only the Alt path fired; the mouse speed then stays.
                        if (aim != null)
                        {
                            SystemOperation.SetMouseSpeed(aim.SensX);
                        }
                    }
                    else if (this.defaultMouseSpeed > 0)
                    {
                        SystemOperation.SetMouseSpeed(this.defaultMouseSpeed);
                    }
                    // After the toggle the cursor is placed on the aim point.
                    System.Windows.Forms.Cursor.Position = this.PointToScreen(this.displayCtrl.AimPoint);
                }
                // When any layout key is bound to -1, a right press also sends key -1 down,
                // matched by the key-up in OnDisplayCtrlMouseUp.
                List<KeyboardUIData.KeyData> keys = this.kbSetWindow?.Data?.Keys;
                if (keys != null && keys.Any((KeyboardUIData.KeyData kuid) => kuid.Key == -1))
                {
                    MirrorLib.SendKeybdEventEx(this.curControlDevice.CtrlIdentify, KeybdEventType.CHAR_TYPE, -1, 0);
                }
            }
        }

        private void OnDisplayCtrlMouseUp(object sender, MouseEventArgs e)
        {
            if (this.ReverseControlConnected)
            {
                if (this.IsGameMode)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // Releasing the right button restores the game cursor, or keeps it hidden
                        // while aiming, and sends a right-click event when the layout maps the
                        // right button.
                        this.displayCtrl.Cursor = this.isAiming ? CustomCursors.None : CustomCursors.Game;
                        if (this.curControlDevice != null && this.kbSetWindow?.Data?.HasMouseRightKey == true)
                        {
                            MirrorLib.SendRightClickEventEx(this.curControlDevice.CtrlIdentify, 1);
                        }
                    }
                }
                else
                {
                    this.displayCtrl.Cursor = CustomCursors.HandNormal;
                }
                if (e.Button == MouseButtons.Right)
                {
                    List<KeyboardUIData.KeyData> keys = this.kbSetWindow?.Data?.Keys;
                    if (keys != null && keys.Any((KeyboardUIData.KeyData kuid) => kuid.Key == -1))
                    {
                        MirrorLib.SendKeybdEventEx(this.curControlDevice.CtrlIdentify, KeybdEventType.CHAR_TYPE, -1, 1);
                    }
                }
            }
        }

        private void OnDisplayMouseDouble(object sender, MouseEventArgs e)
        {
            if (this.ReverseControlConnected)
            {
                // A double click inside the saved enter-key area opens the overlay in setting
                // mode.
                if (this.enterKeyRect.Contains(e.Location))
                {
                    this.ShowEnterKeyWindow(true, true);
                }
            }
        }

        private void ActiveMirrorInput(bool active)
        {
            if (active)
            {
                this.displayCtrl?.Focus();
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Messages 257 to 263 reach the device after normal processing: key-up, character,
            // dead-character and the system-key variants. 256 (WM_KEYDOWN) is left out by the
            // strict comparison.
            if (this.curControlDevice != null && m.Msg > 256 && m.Msg < 264)
            {
                KeyBoardHelper.KeyboardMsgToMirrorControl(this.curControlDevice.CtrlIdentify, m.Msg, (int)m.WParam, this.HaveInputFocus);
            }
        }

        private void StartMirrorControlSilently()
        {
            // Skipped when nothing is playing or mirroring, or when the device IP is empty or the
            // loopback address.
            if (!this.Mirroring && !this.Playing)
            {
                return;
            }
            string ip = this.DeviceIPReal;
            if (string.IsNullOrEmpty(ip) || ip == "127.0.0.1")
            {
                return;
            }
            Task.Factory.StartNew(() =>
            {
                // The state is checked again on the worker, since the session may have ended in
                // the meantime.
                if (this.Mirroring || this.Playing)
                {
                    this.log.InfoFormat("Staring device control sliently, current IP: {0}.", ip);
                    DeviceInfo di = new DeviceInfo(ip);
                    this.SafeInvokeCallback(() =>
                    {
                        this.curControlDevice = this.lastControlDevice = di;
                    });
                    this.log.InfoFormat("curControlDevice.ID={0}", this.curControlDevice.ID);
                    int ret = di.StartControl();
                    if (ret != 0)
                    {
                        // A non-zero result asks the phone whether reverse control mode is
                        // enabled, and the reply sets needReverseControlTip. The result is always
                        // reported through the invoke callback with an empty device ID and usb
                        // false.
                        WebServiceMgr.SendChannelMessage(ip, this.DeviceIPPort, "{\"Action\":\"IfReverseControlModeEnabledReq\"}");
                    }
                    this.SafeInvokeCallback(() =>
                    {
                        this.OnStartDeviceControlResult("", ret, false);
                    });
                }
                // The tips run on this worker after control starts, also when the session ended;
                // ShowTips then returns at once.
                this.ShowTips();
            });
        }

        private void ShowReverseControlTip(bool dontShow)
        {
            // Shown only with an active mirror type and no fullscreen form. OK in the dialog
            // disconnects and opens the ConnectControl panel with argument 0.
            if (this.MirroringType != MirrorContentForm.MirrorType.None && !MirrorFormsMgr.AnyFullscreened)
            {
                using (RevControlTipForm tipForm = new RevControlTipForm(this))
                {
                    tipForm.ShowDontShow = dontShow;
                    if (tipForm.ShowDialog(this) == DialogResult.OK)
                    {
                        this.DisConnect();
                        this.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, -1);
                    }
                }
            }
        }

        private void ShowNotificationTip()
        {
            if (this.MirroringType != MirrorContentForm.MirrorType.None && !MirrorFormsMgr.AnyFullscreened)
            {
                using (NotificationTipForm tipForm = new NotificationTipForm(this))
                {
                    tipForm.StartPosition = FormStartPosition.CenterParent;
                    if (tipForm.ShowDialog(this) == DialogResult.OK)
                    {
                        // OK sends the phone the request that enables notification forwarding.
                        WebServiceMgr.SendChannelMessage(this.DeviceIPReal, this.DeviceIPPort, "{\"Action\":\"NotifyMsgEnableReq\"}");
                    }
                }
            }
        }

        private double GetEnterKeyPositionVal(bool IsX)
        {
            double value = 0d;
            if (AppSettings.EnterKeyPoint.Split(',').Length != 0)
            {
                try
                {
                    if (IsX)
                    {
                        value = double.Parse(AppSettings.EnterKeyPoint.Split(',')[0]);
                    }
                    else
                    {
                        value = double.Parse(AppSettings.EnterKeyPoint.Split(',')[1]);
                    }
                }
                catch (Exception)
                {
                    // Any parse error, a missing second part included, gives 0.5: "0.3" read for Y
                    // falls back to 0.5, and so does "abc,0.2" read for X.
                    value = 0.5;
                }
            }
            return value;
        }

        private void OnFullScreenPhoneChanged()
        {
            // The parent mirrors the flag, and the clip region is rebuilt for the new shape.
            this.ParentMirrorForm.IsFullScreenPhone = this.IsFullScreenPhone;
            this.UpdateRegion(false);
        }

        private void UpdateRegion(bool restore = false)
        {
            // The full rectangle is used when the phone is not full-screen or a capture asks for
            // it. Otherwise the form is clipped to a rounded rectangle with the parent's corner
            // radius, or 0 without a parent; the path ends at Width - 1 and Height - 1, the last
            // pixel column and row.
            if (!this.IsFullScreenPhone | restore)
            {
                this.Region = new Region(new Rectangle(0, 0, this.Width, this.Height));
                return;
            }
            float cornerRadius = 0f;
            if (this.ParentMirrorForm != null)
            {
                cornerRadius = this.ParentMirrorForm.CornerRadius;
            }
            using (GraphicsPath path = RoundRectangle.Create(0f, 0f, this.Width - 1, this.Height - 1, cornerRadius))
            {
                this.Region = new Region(path);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here, and the base class does the rest.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets DPI-based scaling against a 96-DPI design and a 284×261 starting client area, with
        /// layout suspended while they are applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(284, 261);
            this.Name = "AndroidMirrorContentForm";
            this.Text = "";
            this.ResumeLayout(false);
        }
    }
}
