/*
 * Runs a mirror window that paints its own frame, title, window buttons and sizing grippers into a
 * bitmap buffer, and keeps two owned forms aligned with it: a content form for the mirrored screen
 * and a toolbar. OnLoad creates the content form before the toolbar, links them and subscribes to
 * the shared recorder's static events, and OnShown shows both and starts a timer that turns header
 * hovering into a redraw. Mouse handlers keep a set of hover and pressed flags whose setters call
 * UpdateWindowShow, and a gripper drag resizes the window while keeping the content's aspect ratio
 * through CalcSizeForShow. Size, location and visibility changes reach the owned forms through
 * handlers added when they are created. The static RecordingForm marks which instance started the
 * shared recording, and recorder callbacks update the record button according to whether they run
 * on that instance.
 */
using Zenvitor.ZenbeVex.AusLib;
using Zenvitor.ZenbeVex.Dialog;
using Zenvitor.ZenbeVex.GuideForm;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.Mirror.Android;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
	public class MirrorForm : DirectDrawForm
	{
		private static readonly Pen titleStrPen = new Pen(Color.FromArgb(51, 51, 51));

		private MirrorToolbarForm toolbarForm;

		private MirrorContentForm contentForm;

		private bool isRemote;

		private bool isCloud;

		private bool isPPT;

		/// <summary>
		/// Set by OnMouseMove when the pointer is inside HeaderRect and cleared on mouse leave;
		/// timer_Tick copies it into MouseIsHover, so the title bar appears or hides on the next
		/// tick rather than on the move itself.
		/// </summary>
		private bool mouseOnSelf;

		/// <summary>
		/// Toggled by toolbar button 9; each toggle sends 0 to the device when it turns on and 2
		/// when it turns off.
		/// </summary>
		private bool screenOffMode;

		private bool mouseIsHover;

		private bool mouseHoverBtnClose;

		private bool mouseDownBtnClose;

		private bool mouseHoverBtnMin;

		private bool mouseDownBtnMin;

		private bool mouseHoverBtnRotate;

		private bool mouseDownBtnRotate;

		private bool mouseDownBtnOnTop;

		private bool mouseHoverBtnOnTop;

		private bool mouseHoverBtnHome;

		private bool mouseDownBtnHome;

		/// <summary>
		/// Each gripper has a hover flag and a pressed flag; the pressed flags decide, in
		/// BeginMouseDownMoving, whether a drag resizes and, in ResizeWindow, which window edges
		/// stay fixed.
		/// </summary>
		private bool mouseHoverSizingGripper;

		private bool mouseDownSizingGripper;

		private bool mouseHoverLUGripper;

		private bool mouseDownLUGripper;

		private bool mouseHoverLDGripper;

		private bool mouseDownLDGripper;

		private bool mouseHoverRUGripper;

		private bool mouseDownRUGripper;

		private bool mouseHoverRDGripper;

		private bool mouseDownRDGripper;

		private bool mirrorConnected;

		private bool fullscreened;

		/// <summary>
		/// mouseDownMoving and mouseDownResizing are set by BeginMouseDownMoving and both cleared
		/// by EndMouseDownMoving on mouse up; OnMouseMove checks the resizing flag first.
		/// </summary>
		private bool mouseDownMoving;

		private bool mouseDownResizing;

		/// <summary>
		/// Window location and screen mouse position captured when a drag starts; MoveWindow adds
		/// the mouse delta to the stored location instead of adding per-move deltas, so rounding
		/// never builds up.
		/// </summary>
		private Point movingStartWindowPos = Point.Empty;

		private Point movingStartMousePos = Point.Empty;

		/// <summary>
		/// Window rectangle and content size captured when a resize drag starts; ResizeWindow
		/// derives every new size from these, not from the current size.
		/// </summary>
		private Rectangle movingStartRect = Rectangle.Empty;

		private Size movingStartContentSize = Size.Empty;

		/// <summary>
		/// Captured when entering fullscreen; on leaving, the window goes back to
		/// sizeBeforeFullscreen unless the device's show size changed meanwhile, in which case the
		/// size is recalculated.
		/// </summary>
		private Size sizeBeforeFullscreen;

		private Size showSizeBeforeFullscreen;

		/// <summary>
		/// Counts timer ticks only while SuspendCheckMouseOnSelf is set; every 20th tick forces a
		/// redraw and resets it to zero.
		/// </summary>
		private int tickCount;

		private FullscreenTipForm fullscreenTipForm;

		/// <summary>
		/// Set to the current time when the connection comes up and cleared when it drops, through
		/// StatisticConnectOrUnconnect.
		/// </summary>
		private DateTime? mirrorStartTime;

		private ILog log = LogManager.GetLogger(typeof(MirrorForm));

		/// <summary>
		/// While set, the owned content form is not moved, resized or shown/hidden with this
		/// window, and UpdateForShowSize hands layout to MirrorFormsMgr.AutoLayout.
		/// </summary>
		private bool contentSuspended;

		/// <summary>
		/// Show size waiting to be applied; (-1, -1) means nothing is pending. UpdateForShowSize
		/// stores it while the window is minimized and OnSizeChanged applies it once the window is
		/// back to normal.
		/// </summary>
		private Size delayUpdateForShowSize = new Size(-1, -1);

		/// <summary>
		/// One-shot timer started by StartAutoMinimize; its tick handler stops it and minimizes the
		/// window, and any left-button press in the window cancels it.
		/// </summary>
		private System.Windows.Forms.Timer autoMinTimer = new System.Windows.Forms.Timer();

		private IContainer components;

		private System.Windows.Forms.Timer timer;

		private ToolTip toolTip;

		/// <summary>
		/// Shared across all mirror windows: the instance that last started a recording. Recorder
		/// callbacks compare it with this to decide whether to update the recording status or just
		/// disable the record button.
		/// </summary>
		public static MirrorForm RecordingForm
		{
			get;
			private set;
		}

		/// <summary>
		/// Gates the record button (index 3) together with the connection state and whether the
		/// whiteboard is shown.
		/// </summary>
		public bool IsRecordSupported
		{
			get;
			set;
		} = true;

		public MirrorToolbarForm ToolbarForm => toolbarForm;

		public MirrorContentForm ContentForm => contentForm;

		/// <summary>
		/// Changing the value switches the content form to the remote panel or back to the connect
		/// panel, and turning it on also restores and shows the window.
		/// </summary>
		public bool IsRemote
		{
			get
			{
				return isRemote;
			}
			set
			{
				if (isRemote != value)
				{
					isRemote = value;
					OnIsRemoteChanged();
				}
			}
		}

		public bool IsCloud
		{
			get
			{
				return isCloud;
			}
			set
			{
				if (isCloud != value)
				{
					isCloud = value;
					OnCloudChanged();
				}
			}
		}

		public bool IsPPT
		{
			get
			{
				return isPPT;
			}
			set
			{
				if (isPPT != value)
				{
					isPPT = value;
					OnIsPPTChanged();
				}
			}
		}

		public string WaitSessionID
		{
			get;
			set;
		}

		/// <summary>
		/// Starts at ulong.MaxValue in the constructor and is written in the close log line.
		/// </summary>
		public ulong FormSessionID
		{
			get;
			set;
		}

		/// <summary>
		/// Environment.TickCount at construction, in milliseconds since system start; it wraps to
		/// negative after about 24.9 days of uptime, so compare values by difference.
		/// </summary>
		public int CreateTime
		{
			get;
			private set;
		}

		/// <summary>
		/// Set once teardown starts in OnFormClosing so a second close request does not repeat it;
		/// reset to false if a close is cancelled.
		/// </summary>
		public bool IsClosing
		{
			get;
			protected set;
		}

		public bool ManualResizing => mouseDownResizing;

		/// <summary>
		/// IntPtr.Zero once the content form has closed, because its FormClosed handler clears
		/// contentForm.
		/// </summary>
		public IntPtr RenderWindow
		{
			get
			{
				if (ContentForm == null)
				{
					return IntPtr.Zero;
				}
				return ContentForm.RenderWindowHandle;
			}
		}

		/// <summary>
		/// While true, timer_Tick stops following the header hover and instead redraws about every
		/// 20 ticks.
		/// </summary>
		public bool SuspendCheckMouseOnSelf
		{
			get;
			set;
		}

		public virtual SizeF FrameImageActualSize => new SizeF(1000f, 1000f);

		/// <summary>
		/// True only while the content form is mirroring or playing; EnableReverseControledButtons
		/// uses it for the record button.
		/// </summary>
		protected virtual bool SupportRecording
		{
			get
			{
				if (contentForm != null)
				{
					if (!contentForm.Mirroring)
					{
						return contentForm.Playing;
					}
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Window size used before anything is mirrored and whenever CalcSizeForShow gets an empty
		/// show size.
		/// </summary>
		protected virtual Size WinDefaultSize => DpiHelper.GetScaledSize(100, 100);

		protected virtual int FrameMicrophoneTop => 0;

		protected virtual SizeF FrameMicrophoneSize => DpiHelper.GetScaledSizeF(100f, 100f);

		/// <summary>
		/// Lower bound on the window height that CalcSizeForShow enforces, widening the window to
		/// keep the aspect ratio; 0 here, so the bound never applies unless an override raises it.
		/// </summary>
		protected virtual int MinHeight => 0;

		protected virtual Image FrameImage => null;

		protected virtual Image FrameMicrophoneImage => null;

		protected virtual Padding FrameImgagePad => Padding.Empty;

		public virtual Padding FrameWindowPad => Padding.Empty;

		public virtual Padding FrameImgageV3Pad => Padding.Empty;

		/// <summary>
		/// These layout rectangles default to empty; an empty rectangle contains no point and the
		/// draw methods skip zero-area rectangles, so a button or gripper a subclass does not
		/// define is neither drawn nor clickable.
		/// </summary>
		protected virtual RectangleF IconRect => Rectangle.Empty;

		protected virtual RectangleF TitleRect => Rectangle.Empty;

		protected virtual Rectangle CloseButtonRect => Rectangle.Empty;

		protected virtual Rectangle MinButtonRect => Rectangle.Empty;

		protected virtual Rectangle RotateButtonRect => Rectangle.Empty;

		protected virtual Rectangle OnTopButtonRect => Rectangle.Empty;

		protected virtual Rectangle HeaderRect => Rectangle.Empty;

		protected virtual Rectangle SizingGripperRect => Rectangle.Empty;

		protected virtual Rectangle LUSizeGripperRect => Rectangle.Empty;

		protected virtual Rectangle LDSizeGripperRect => Rectangle.Empty;

		protected virtual Rectangle RUSizeGripperRect => Rectangle.Empty;

		protected virtual Rectangle RDSizeGripperRect => Rectangle.Empty;

		protected virtual Padding ContentPad => Padding.Empty;

		protected virtual Padding ContentV3Pad => Padding.Empty;

		protected virtual Type ContentFormType => typeof(MirrorContentForm);

		public virtual bool ShouldUseV3Stretch => false;

		protected virtual bool ShouldUseFullStretch => false;

		protected virtual string DeviceType => "";

		/// <summary>
		/// Derived from the content form's show size, with a square size counting as portrait;
		/// false when there is no content form.
		/// </summary>
		public bool IsLandscape
		{
			get
			{
				if (contentForm != null)
				{
					return contentForm.ShowScreenSize.Width > contentForm.ShowScreenSize.Height;
				}
				return false;
			}
		}

		public bool IsMeRecording => RecordingForm == this;

		protected virtual Image MinImageNomal => ResMgr.Table.MainWinMinBtnNormal;

		protected virtual Image RotateImageNomal => ResMgr.Table.MainWinRotateBtnNormal;

		/// <summary>
		/// The on-top images reflect the saved Topmost setting, so the button shows the current
		/// pinned state.
		/// </summary>
		protected virtual Image OnTopImageNomal
		{
			get
			{
				if (!AppSettings.Topmost)
				{
					return ResMgr.Table.FullNoTopNomalImage;
				}
				return ResMgr.Table.FullTopNomalImage;
			}
		}

		protected virtual Image OnTopImageHover
		{
			get
			{
				if (!AppSettings.Topmost)
				{
					return ResMgr.Table.FullNoTopHoverImage;
				}
				return ResMgr.Table.FullTopHoverImage;
			}
		}

		protected virtual Image CloseImageNomal => ResMgr.Table.MainWinCloseBtnNormal;

		/// <summary>
		/// Windowed, or before a show size is known, the content fills the window inside the chosen
		/// padding with width and height rounded down to even numbers, e.g. 361 minus 20 padding
		/// gives 341, then 340. In fullscreen it is letterboxed and centred: a 1080x1920 show size
		/// in 1920x1080 bounds gives height 1080 and width 1080*1080/1920 = 607, rounded to 606,
		/// placed (1920-606)/2 = 657 from the left.
		/// </summary>
		protected virtual Rectangle ContentFormBounds
		{
			get
			{
				if (contentForm == null)
				{
					return Rectangle.Empty;
				}
				Size showScreenSize = contentForm.ShowScreenSize;
				if (!Fullscreened || showScreenSize.Width == 0 || showScreenSize.Height == 0)
				{
					Padding padding = ShouldUseV3Stretch ? ContentV3Pad : ContentPad;
					Rectangle result = new Rectangle(base.Left + padding.Left, base.Top + padding.Top, base.Width - padding.Horizontal, base.Height - padding.Vertical);
					result.Width = result.Width / 2 * 2;
					result.Height = result.Height / 2 * 2;
					return result;
				}
				// With FullscreenForceShow the content takes the whole window, so the aspect ratio
				// is not kept.
				if (Fullscreened && AppSettings.FullscreenForceShow)
				{
					return Bounds;
				}
				Rectangle bounds = Bounds;
				Size size = Size.Empty;
				// Landscape or square sources first fit to width and shrink to height only on
				// overflow: 1920x1080 into 1000x500 gives height 562, over 500, so width becomes
				// 1000*500/562 = 889, then 888x500 after evening.
				if (showScreenSize.Width >= showScreenSize.Height)
				{
					size.Width = bounds.Width;
					size.Height = showScreenSize.Height * size.Width / showScreenSize.Width;
					if (size.Height > bounds.Height)
					{
						size.Width = bounds.Width * bounds.Height / size.Height;
						size.Height = bounds.Height;
					}
				}
				else
				{
					size.Height = bounds.Height;
					size.Width = showScreenSize.Width * size.Height / showScreenSize.Height;
					if (size.Width > bounds.Width)
					{
						size.Height = bounds.Height * bounds.Width / size.Width;
						size.Width = bounds.Width;
					}
				}
				size.Width = size.Width / 2 * 2;
				size.Height = size.Height / 2 * 2;
				return new Rectangle(bounds.Left + (bounds.Width - size.Width) / 2, bounds.Top + (bounds.Height - size.Height) / 2, size.Width, size.Height);
			}
		}

		protected virtual bool AlwaysShowTitle => false;

		/// <summary>
		/// The hover and pressed properties below call UpdateWindowShow only when their value
		/// actually changes, so repeated mouse moves over the same spot do not cause redraws.
		/// </summary>
		protected bool MouseIsHover
		{
			get
			{
				return mouseIsHover;
			}
			set
			{
				if (mouseIsHover != value)
				{
					mouseIsHover = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverBtnClose
		{
			get
			{
				return mouseHoverBtnClose;
			}
			set
			{
				if (mouseHoverBtnClose != value)
				{
					mouseHoverBtnClose = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownBtnClose
		{
			get
			{
				return mouseDownBtnClose;
			}
			set
			{
				if (mouseDownBtnClose != value)
				{
					mouseDownBtnClose = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverBtnMin
		{
			get
			{
				return mouseHoverBtnMin;
			}
			set
			{
				if (mouseHoverBtnMin != value)
				{
					mouseHoverBtnMin = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownBtnMin
		{
			get
			{
				return mouseDownBtnMin;
			}
			set
			{
				if (mouseDownBtnMin != value)
				{
					mouseDownBtnMin = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverBtnRotate
		{
			get
			{
				return mouseHoverBtnRotate;
			}
			set
			{
				if (mouseHoverBtnRotate != value)
				{
					mouseHoverBtnRotate = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownBtnRotate
		{
			get
			{
				return mouseDownBtnRotate;
			}
			set
			{
				if (mouseDownBtnRotate != value)
				{
					mouseDownBtnRotate = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownBtnOnTop
		{
			get
			{
				return mouseDownBtnOnTop;
			}
			set
			{
				if (mouseDownBtnOnTop != value)
				{
					mouseDownBtnOnTop = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverBtnOnTop
		{
			get
			{
				return mouseHoverBtnOnTop;
			}
			set
			{
				if (mouseHoverBtnOnTop != value)
				{
					mouseHoverBtnOnTop = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverBtnHome
		{
			get
			{
				return mouseHoverBtnHome;
			}
			set
			{
				if (mouseHoverBtnHome != value)
				{
					mouseHoverBtnHome = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownBtnHome
		{
			get
			{
				return mouseDownBtnHome;
			}
			set
			{
				if (mouseDownBtnHome != value)
				{
					mouseDownBtnHome = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverSizingGripper
		{
			get
			{
				return mouseHoverSizingGripper;
			}
			set
			{
				// The cursor is set from the new hover state. The corner grippers set it from their
				// old hover state, so theirs changes one mouse move after the hover state does.
				base.Cursor = ((value || MouseDownSizingGripper) ? Cursors.SizeNWSE : Cursors.Default);
				if (mouseHoverSizingGripper != value)
				{
					mouseHoverSizingGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownSizingGripper
		{
			get
			{
				return mouseDownSizingGripper;
			}
			set
			{
				if (mouseDownSizingGripper != value)
				{
					mouseDownSizingGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverLUGripper
		{
			get
			{
				return mouseHoverLUGripper;
			}
			set
			{
				// The corner setters set the cursor before storing the new value, so the cursor
				// they set follows the previous hover state.
				base.Cursor = ((mouseHoverLUGripper || MouseDownLUGripper) ? Cursors.SizeNWSE : Cursors.Default);
				if (mouseHoverLUGripper != value)
				{
					mouseHoverLUGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownLUGripper
		{
			get
			{
				return mouseDownLUGripper;
			}
			set
			{
				if (mouseDownLUGripper != value)
				{
					mouseDownLUGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverLDGripper
		{
			get
			{
				return mouseHoverLDGripper;
			}
			set
			{
				base.Cursor = ((mouseHoverLDGripper || MouseDownLDGripper) ? Cursors.SizeNESW : Cursors.Default);
				if (mouseHoverLDGripper != value)
				{
					mouseHoverLDGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownLDGripper
		{
			get
			{
				return mouseDownLDGripper;
			}
			set
			{
				if (mouseDownLDGripper != value)
				{
					mouseDownLDGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverRUGripper
		{
			get
			{
				return mouseHoverRUGripper;
			}
			set
			{
				base.Cursor = ((mouseHoverRUGripper || MouseDownRUGripper) ? Cursors.SizeNESW : Cursors.Default);
				if (mouseHoverRUGripper != value)
				{
					mouseHoverRUGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownRUGripper
		{
			get
			{
				return mouseDownRUGripper;
			}
			set
			{
				if (mouseDownRUGripper != value)
				{
					mouseDownRUGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseHoverRDGripper
		{
			get
			{
				return mouseHoverRDGripper;
			}
			set
			{
				base.Cursor = ((mouseHoverRDGripper || MouseDownRDGripper) ? Cursors.SizeNWSE : Cursors.Default);
				if (mouseHoverRDGripper != value)
				{
					mouseHoverRDGripper = value;
					UpdateWindowShow();
				}
			}
		}

		protected bool MouseDownRDGripper
		{
			get
			{
				return mouseDownRDGripper;
			}
			set
			{
				if (mouseDownRDGripper != value)
				{
					mouseDownRDGripper = value;
					UpdateWindowShow();
				}
			}
		}

		/// <summary>
		/// Unlike the other setters, this one runs OnMirrorConnectedChanged through
		/// SafeInvokeCallback on every assignment, even an unchanged one; the connect/disconnect
		/// timestamp is updated only when the value really changes.
		/// </summary>
		public bool MirrorConnected
		{
			get
			{
				return mirrorConnected;
			}
			set
			{
				bool flag = mirrorConnected != value;
				mirrorConnected = value;
				this.SafeInvokeCallback(delegate
				{
					OnMirrorConnectedChanged();
				});
				if (flag)
				{
					StatisticConnectOrUnconnect();
				}
			}
		}

		/// <summary>
		/// Set by toolbar button 1, by CheckAutoFullscreen, cleared by Escape and by a disconnect;
		/// OnFullscreenedChanged does the relayout.
		/// </summary>
		public bool Fullscreened
		{
			get
			{
				return fullscreened;
			}
			set
			{
				if (fullscreened != value)
				{
					fullscreened = value;
					OnFullscreenedChanged();
				}
			}
		}

		/// <summary>
		/// Set during a gripper drag and cleared whenever the size is recalculated from the show
		/// size.
		/// </summary>
		public bool ManualResized
		{
			get;
			set;
		}

		/// <summary>
		/// Events start with an empty handler so they can be raised without a null check.
		/// </summary>
		public event EventHandler ConnectedChanged = delegate
		{
		};

		public event EventHandler FormClosingBegin = delegate
		{
		};

		public event EventHandler SizeUpdatedForShow = delegate
		{
		};

		/// <summary>
		/// The auto-minimize tick handler stops its own timer first, making it one-shot; CreateTime
		/// is taken here so it marks construction, not loading.
		/// </summary>
		public MirrorForm()
		{
			InitializeComponent();
			base.DisableUserClose = true;
			FormSessionID = ulong.MaxValue;
			CreateTime = Environment.TickCount;
			autoMinTimer.Tick += delegate
			{
				autoMinTimer.Stop();
				base.WindowState = FormWindowState.Minimized;
			};
		}

		protected override CreateParams CreateParams
		{
			get
			{
				// Adds extra bits to the window style and extended style on top of what the base
				// form asks for.
				CreateParams createParams = base.CreateParams;
				createParams.Style |= 131072;
				createParams.ExStyle |= 262144;
				return createParams;
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The base handles the message first; only message numbers 257 through 263 are then
			// passed, with their WParam, to the content form's keyboard handler.
			base.WndProc(ref m);
			if (m.Msg > 256 && m.Msg < 264)
			{
				contentForm.ProcKeyBoardMessage(m.Msg, (int)m.WParam);
			}
		}

		/// <summary>
		/// The content form is created before the toolbar because CreateToolbarForm reads
		/// ContentForm.SupportControl to decide whether to show button 8, and the toolbar needs the
		/// content form reference. The account-status handler is added even in design mode.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			base.Size = WinDefaultSize;
			if (!base.DesignMode)
			{
				CreateContentForm();
				CreateToolbarForm();
				toolbarForm.ContentForm = contentForm;
				BindRecEvents();
				OnLanguageChanged();
				LanguageHelper.LanguageChanged += OnLanguageChanged;
			}
			Account.RegisterStatusMightChanged += delegate
			{
				UpdateWindowShow();
				BringToFront();
			};
		}

		/// <summary>
		/// The timer is started here, not in the constructor, so hover tracking begins only once
		/// the window is on screen; its interval is never set, so it runs at the Windows Forms
		/// default of 100 ms.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			if (!base.DesignMode)
			{
				toolbarForm?.Show();
				contentForm?.Show();
				timer.Start();
			}
		}

		/// <summary>
		/// Teardown runs once: the window hides first, FormClosingBegin is raised, a remote session
		/// is disconnected and the cloud flag cleared (each of which switches the content form back
		/// to the connect panel), then both owned forms are closed.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.Cancel)
			{
				IsClosing = false;
			}
			else if (!IsClosing)
			{
				IsClosing = true;
				autoMinTimer.Stop();
				Hide();
				log.InfoFormat("Mirror form closing, session {0}.", FormSessionID);
				FormClosingBegin(this, EventArgs.Empty);
				if (IsRemote)
				{
					RemoteServiceMgr.DisConnect();
					IsRemote = false;
				}
				if (IsCloud)
				{
					IsCloud = false;
				}
				contentForm?.DoClose();
				toolbarForm?.DoClose();
			}
		}

		/// <summary>
		/// The recorder events are static, so unsubscribing here stops them from keeping this
		/// closed form alive and running its handlers.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			UnBindRecEvents();
		}

		/// <summary>
		/// Waits 100 ms on a background task so the restore from minimized has settled, then
		/// applies a show size held back while minimized; when no longer connected it passes an
		/// empty size, which CalcSizeForShow turns into WinDefaultSize.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			Task.Factory.StartNew(delegate
			{
				Thread.Sleep(100);
				if (base.WindowState == FormWindowState.Normal && delayUpdateForShowSize.Width >= 0 && delayUpdateForShowSize.Height >= 0)
				{
					Size showSize = MirrorConnected ? delayUpdateForShowSize : Size.Empty;
					delayUpdateForShowSize = new Size(-1, -1);
					this.SafeInvokeCallback(delegate
					{
						UpdateForShowSize(showSize);
					});
				}
			});
		}

		/// <summary>
		/// The Escape character (U+001B) leaves fullscreen.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.KeyChar == '\u001b' && Fullscreened)
			{
				Fullscreened = false;
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}

		/// <summary>
		/// Alt together with key value 115 is marked handled and goes no further; every other key
		/// goes through HandleFormKeyDown.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Alt && e.KeyValue == 115)
			{
				e.Handled = true;
				return;
			}
			HandleFormKeyDown(this, e);
		}

		/// <summary>
		/// Entering only asks for a redraw; the hover flags are set by OnMouseMove.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			UpdateWindowShow();
		}

		/// <summary>
		/// Clears the hover flags through their setters so each changed one redraws, and blanks the
		/// tooltip so it does not stay after the pointer leaves.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			mouseOnSelf = false;
			MouseHoverBtnRotate = (MouseHoverBtnOnTop = false);
			MouseHoverBtnClose = (MouseHoverBtnMin = false);
			toolTip.SetToolTip(this, "");
			MouseHoverSizingGripper = false;
			MouseHoverRUGripper = (MouseHoverRDGripper = false);
			MouseHoverLDGripper = (MouseHoverLUGripper = false);
			UpdateWindowShow();
		}

		/// <summary>
		/// Nothing happens in fullscreen. An active resize or move drag takes priority and skips
		/// hit-testing. Otherwise hover is decided in a fixed order: close, minimize, rotate,
		/// on-top, main gripper, then the four corners, where each later target is only considered
		/// if no earlier one matched and grippers only when connected.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!Fullscreened)
			{
				mouseOnSelf = (!HeaderRect.IsEmpty && HeaderRect.Contains(e.Location));
				if (mouseDownResizing)
				{
					ResizeWindow(PointToScreen(e.Location));
					ManualResized = true;
					return;
				}
				if (mouseDownMoving)
				{
					MoveWindow(PointToScreen(e.Location));
					return;
				}
				MouseHoverBtnClose = CloseButtonRect.Contains(e.X, e.Y);
				MouseHoverBtnMin = (!MouseHoverBtnClose && MinButtonRect.Contains(e.X, e.Y));
				MouseHoverBtnRotate = (!MouseHoverBtnClose && !MouseHoverBtnMin && RotateButtonRect.Contains(e.X, e.Y));
				MouseHoverBtnOnTop = (!MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && OnTopButtonRect.Contains(e.X, e.Y));
				MouseHoverSizingGripper = (!MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && MirrorConnected && SizingGripperRect.Contains(e.X, e.Y));
				ShowToolTip();
				MouseHoverLUGripper = (!MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && MirrorConnected && LUSizeGripperRect.Contains(e.X, e.Y));
				if (!MouseHoverLUGripper)
				{
					MouseHoverLDGripper = (!MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && MirrorConnected && LDSizeGripperRect.Contains(e.X, e.Y));
					if (!MouseHoverLDGripper)
					{
						MouseHoverRUGripper = (!MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && MirrorConnected && RUSizeGripperRect.Contains(e.X, e.Y));
						if (!MouseHoverRUGripper)
						{
							MouseHoverRDGripper = (!MouseHoverBtnClose && !MouseHoverBtnMin && !MouseHoverBtnRotate && !MouseHoverSizingGripper && !MouseHoverLUGripper && !MouseHoverLDGripper && !MouseHoverRUGripper && MirrorConnected && RDSizeGripperRect.Contains(e.X, e.Y));
						}
					}
				}
				// The corner setters above run after the main gripper's and may reset the cursor
				// to Default, so this restores the resize cursor while the pointer is on the main
				// gripper.
				if (MouseHoverSizingGripper)
				{
					base.Cursor = Cursors.SizeNWSE;
				}
			}
		}

		/// <summary>
		/// Only a left press outside fullscreen counts, and it cancels any pending auto-minimize.
		/// Pressed flags use the same priority as hover, except that the four corners are each
		/// tested on their own rectangle, so those rectangles must not overlap.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!Fullscreened && e.Button == MouseButtons.Left)
			{
				autoMinTimer.Stop();
				MouseDownBtnClose = CloseButtonRect.Contains(e.X, e.Y);
				MouseDownBtnMin = (!MouseDownBtnClose && MinButtonRect.Contains(e.X, e.Y));
				MouseDownBtnRotate = (!MouseDownBtnClose && !MouseDownBtnMin && RotateButtonRect.Contains(e.X, e.Y));
				MouseDownBtnOnTop = (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && OnTopButtonRect.Contains(e.X, e.Y));
				MouseDownSizingGripper = (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && MirrorConnected && SizingGripperRect.Contains(e.X, e.Y));
				MouseDownLUGripper = (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && LUSizeGripperRect.Contains(e.X, e.Y));
				MouseDownLDGripper = (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && LDSizeGripperRect.Contains(e.X, e.Y));
				MouseDownRUGripper = (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && RUSizeGripperRect.Contains(e.X, e.Y));
				MouseDownRDGripper = (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnRotate && !MouseDownSizingGripper && MirrorConnected && RDSizeGripperRect.Contains(e.X, e.Y));
			}
		}

		/// <summary>
		/// After close nothing is reset; otherwise every pressed flag is cleared and any move or
		/// resize drag ends, whichever button was released.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!IsClosed)
			{
				MouseDownBtnRotate = (MouseDownBtnOnTop = false);
				MouseDownBtnClose = (MouseDownBtnMin = false);
				MouseDownSizingGripper = false;
				MouseDownRUGripper = (MouseDownRDGripper = false);
				MouseDownLDGripper = (MouseDownLUGripper = false);
				EndMouseDownMoving();
			}
		}

		/// <summary>
		/// Acts on the hover flags, not the pressed ones, so a click counts where the button is
		/// released; rotate is ignored in landscape live mode.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (!Fullscreened)
			{
				if (MouseHoverBtnClose)
				{
					OnClosebtnClicked();
				}
				else if (MouseHoverBtnMin)
				{
					base.WindowState = FormWindowState.Minimized;
				}
				else if (MouseHoverBtnRotate && !AppSettings.LandScapeLiveMode)
				{
					OnRotateButtonClick();
				}
				else if (MouseHoverBtnOnTop)
				{
					OnTopButtonClick();
				}
				else if (MouseHoverBtnHome)
				{
					OnHomeButtonClick();
				}
			}
		}

		/// <summary>
		/// Window size the current show size would get at display scale with no extra limit,
		/// without applying it.
		/// </summary>
		public Size CalcBestSize()
		{
			return CalcSizeForShow((contentForm != null) ? contentForm.ShowScreenSize : Size.Empty, true, false, Size.Empty);
		}

		public void UpdateForShowSize()
		{
			if (contentForm != null)
			{
				UpdateForShowSize(contentForm.ShowScreenSize);
			}
		}

		/// <summary>
		/// Three cases: suspended content defers to the manager's layout, a minimized window only
		/// remembers the size for OnSizeChanged, and fullscreen only refits the content form.
		/// Otherwise the window is hidden while its size changes and SizeUpdatedForShow is raised
		/// before it is shown again, so listeners can relayout before the user sees it.
		/// </summary>
		public void UpdateForShowSize(Size showSize)
		{
			if (contentSuspended)
			{
				MirrorFormsMgr.AutoLayout();
			}
			else
			{
				if (base.WindowState == FormWindowState.Minimized)
				{
					delayUpdateForShowSize = showSize;
				}
				else
				{
					if (Fullscreened)
					{
						if (contentForm != null)
						{
							contentForm.Bounds = ContentFormBounds;
						}
						return;
					}
					Rectangle bounds = Bounds;
					log.DebugFormat("Calculating for show size: {0}.", showSize.ToString());
					Size size = CalcSizeForShow(showSize, true, false, Size.Empty);
					log.DebugFormat("Calculated new size: {0}.", size.ToString());
					if (size != bounds.Size)
					{
						Visible = false;
						Size = size;
						this.SizeUpdatedForShow(this, EventArgs.Empty);
						Visible = true;
					}
					ManualResized = false;
				}
			}
		}

		/// <summary>
		/// Does not go fullscreen when another mirror window already is.
		/// </summary>
		public void CheckAutoFullscreen()
		{
			if (MirrorConnected && AppSettings.AutoFullscreen && !MirrorFormsMgr.AnyFullscreened)
			{
				Fullscreened = true;
			}
		}

		/// <summary>
		/// maxSize limits each dimension only where it is positive and smaller than the
		/// screen-derived limit.
		/// </summary>
		public void ResizeForMaxWidth(Size maxSize)
		{
			if (contentForm != null)
			{
				Size = CalcSizeForShow(contentForm.ShowScreenSize, true, false, maxSize);
				ManualResized = false;
			}
		}

		public void SetTopmost(bool topmost)
		{
			if (toolbarForm != null)
			{
				toolbarForm.TopMost = topmost;
			}
			if (contentForm != null)
			{
				contentForm.TopMost = topmost;
			}
			TopMost = topmost;
		}

		public void SuspendContent()
		{
			contentSuspended = true;
		}

		public void ResumeContent()
		{
			contentSuspended = false;
			if (contentForm != null)
			{
				contentForm.Bounds = ContentFormBounds;
			}
		}

		/// <summary>
		/// Deselects the keyboard button (8) and re-enables the buttons that stay disabled while it
		/// is selected.
		/// </summary>
		public void HideKeyboard()
		{
			toolbarForm?.SelectButton(8, selected: false);
			EnableReverseControledButtons();
		}

		/// <summary>
		/// A negative delay only cancels a pending minimize, zero minimizes at once, and a positive
		/// value is seconds: 5 becomes an interval of 5000 ms.
		/// </summary>
		public void StartAutoMinimize(int deley)
		{
			autoMinTimer.Stop();
			if (deley >= 0)
			{
				if (deley == 0)
				{
					base.WindowState = FormWindowState.Minimized;
					return;
				}
				autoMinTimer.Interval = deley * 1000;
				autoMinTimer.Start();
			}
		}

		/// <summary>
		/// A window that is not the only mirror window closes; the only one stays open, goes back
		/// to the connect panel and is reset to a free form.
		/// </summary>
		public void ClearWaitSession()
		{
			WaitSessionID = "";
			if (!MirrorFormsMgr.IsTheOnlyForm(this))
			{
				DoClose();
				return;
			}
			ContentForm?.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, -1, -1);
			MirrorFormsMgr.ResetToFreeForm(this);
		}

		public void GuideFormComplated()
		{
			AusServiceMgr.IsAcceptAusReportMsg = true;
			contentForm.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 0);
		}

		protected virtual Point GetToolbarLocation()
		{
			return Point.Empty;
		}

		/// <summary>
		/// Centre of the window in screen coordinates.
		/// </summary>
		protected virtual Point GetCenterPoint()
		{
			return new Point(base.Left + base.Width / 2, base.Top + base.Height / 2);
		}

		/// <summary>
		/// In fullscreen the buffer is only cleared to black. Otherwise the frame is drawn first,
		/// then either the icon, title and window buttons (while hovered or when the title is
		/// always shown) or the microphone image, then phone buttons while reverse control is
		/// connected, then the gripper while connected; a full garbage collection runs after every
		/// draw.
		/// </summary>
		protected override void DrawOnBitmapBuffer(Bitmap bitmap)
		{
			if (Fullscreened)
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.Black);
					return;
				}
			}
			DrawPhoneFrame(bitmap);
			using (Graphics graphics2 = Graphics.FromImage(bitmap))
			{
				graphics2.SmoothingMode = SmoothingMode.AntiAlias;
				if (MouseIsHover || AlwaysShowTitle)
				{
					DrawIcon(graphics2);
					DrawTitle(graphics2);
					DrawWindowButtonsBackGround(graphics2);
					DrawWindowButtons(graphics2);
				}
				else
				{
					DrawMicrophone(graphics2);
				}
				if (contentForm?.ReverseControlConnected ?? false)
				{
					DrawPhoneButtons(graphics2);
					// While reverse control is connected and EnterSendMessage is set, each redraw
					// hides the content form's enter-key window with force.
					if (AppSettings.EnterSendMessage)
					{
						ContentForm?.ShowEnterKeyWindow(show: false, force: true);
					}
				}
				if (MirrorConnected)
				{
					DrawSizingGripper(graphics2);
				}
			}
			GC.Collect();
		}

		protected virtual void DrawPhoneFrame(Bitmap bitmap)
		{
		}

		protected virtual void DrawPhoneButtons(Graphics graphics)
		{
		}

		protected virtual void DrawWindowButtonsBackGround(Graphics graphics)
		{
		}

		/// <summary>
		/// Skipped when the icon rectangle has no area; in landscape the logo is drawn rotated by
		/// -90 degrees.
		/// </summary>
		private void DrawIcon(Graphics graphics)
		{
			RectangleF iconRect = IconRect;
			if (iconRect.Width > 0f && iconRect.Height > 0f)
			{
				if (IsLandscape)
				{
					ImageHelper.DrawImageRotated(graphics, ResMgr.Table.MainWinLogo, iconRect, -90);
				}
				else
				{
					graphics.DrawImage(ResMgr.Table.MainWinLogo, iconRect);
				}
			}
		}

		private void DrawTitle(Graphics graphics)
		{
			RectangleF titleRect = TitleRect;
			if (titleRect.Width > 0f && titleRect.Height > 0f && !string.IsNullOrEmpty(Text))
			{
				if (IsLandscape)
				{
					// The container saves the graphics state so the rotation below is undone in
					// finally, even if drawing throws.
					GraphicsContainer container = graphics.BeginContainer();
					try
					{
						// Width and height are swapped and the box is anchored at the original
						// bottom edge; rotating 270 degrees about a point half the new height in
						// from its left and bottom edges turns the text so it reads from bottom to
						// top.
						titleRect = new RectangleF(titleRect.X, titleRect.Bottom - titleRect.Width, titleRect.Height, titleRect.Width);
						float x = titleRect.Left + titleRect.Height / 2f;
						float y = titleRect.Bottom - titleRect.Height / 2f;
						graphics.TranslateTransform(x, y);
						graphics.RotateTransform(270f);
						graphics.TranslateTransform(0f - x, 0f - y);
						graphics.DrawString(Text, Fonts.Font14, Brushes.Black, titleRect, StrFormat.VCenteredHLeft);
					}
					finally
					{
						graphics.EndContainer(container);
					}
				}
				else
				{
					graphics.DrawString(Text, Fonts.Font14, Brushes.Black, titleRect, StrFormat.VCenteredHLeft);
				}
			}
		}

		/// <summary>
		/// In portrait the image is centred horizontally at FrameMicrophoneTop, e.g. (400 - 100) /
		/// 2 = 150 for a 100-wide image in a 400-wide window; in landscape FrameMicrophoneTop
		/// becomes the x offset, the image is centred vertically and it is rotated by -90 degrees.
		/// </summary>
		private void DrawMicrophone(Graphics graphics)
		{
			Image frameMicrophoneImage = FrameMicrophoneImage;
			if (frameMicrophoneImage != null)
			{
				SizeF frameMicrophoneSize = FrameMicrophoneSize;
				if (IsLandscape)
				{
					ImageHelper.DrawImageRotated(graphics, frameMicrophoneImage, new RectangleF(FrameMicrophoneTop, ((float)base.Height - frameMicrophoneSize.Height) / 2f, frameMicrophoneSize.Width, frameMicrophoneSize.Height), -90);
				}
				else
				{
					graphics.DrawImage(frameMicrophoneImage, ((float)base.Width - frameMicrophoneSize.Width) / 2f, FrameMicrophoneTop, frameMicrophoneSize.Width, frameMicrophoneSize.Height);
				}
			}
		}

		/// <summary>
		/// Each button is drawn only if its rectangle has area, with pressed taking priority over
		/// hover over normal; the on-top button uses its hover image for both hover and pressed,
		/// and rotate shows a disabled image in landscape live mode.
		/// </summary>
		private void DrawWindowButtons(Graphics graphics)
		{
			Rectangle closeButtonRect = CloseButtonRect;
			if (closeButtonRect.Width > 0 && closeButtonRect.Height > 0)
			{
				Image fullCloseBtnDown = MouseDownBtnClose ? ResMgr.Table.MainWinCloseBtnDown : (MouseHoverBtnClose ? ResMgr.Table.MainWinCloseBtnHover : CloseImageNomal);
				graphics.DrawImage(fullCloseBtnDown, closeButtonRect);
			}
			closeButtonRect = MinButtonRect;
			if (closeButtonRect.Width > 0 && closeButtonRect.Height > 0)
			{
				Image fullMinimizeBtnDown = MouseDownBtnMin ? ResMgr.Table.MainWinMinBtnDown : (MouseHoverBtnMin ? ResMgr.Table.MainWinMinBtnHover : MinImageNomal);
				graphics.DrawImage(fullMinimizeBtnDown, closeButtonRect);
			}
			closeButtonRect = RotateButtonRect;
			if (closeButtonRect.Width > 0 && closeButtonRect.Height > 0)
			{
				if (AppSettings.LandScapeLiveMode)
				{
					graphics.DrawImage(ResMgr.Table.RotateDisable, closeButtonRect);
				}
				else
				{
					Image image = MouseDownBtnRotate ? ResMgr.Table.MainWinRotateBtnDown : (MouseHoverBtnRotate ? ResMgr.Table.MainWinRotateBtnHover : RotateImageNomal);
					graphics.DrawImage(image, closeButtonRect);
				}
			}
			closeButtonRect = OnTopButtonRect;
			if (closeButtonRect.Width > 0 && closeButtonRect.Height > 0)
			{
				Image fullTopBtnDown = MouseDownBtnOnTop ? OnTopImageHover : (MouseHoverBtnOnTop ? OnTopImageHover : OnTopImageNomal);
				graphics.DrawImage(fullTopBtnDown, closeButtonRect);
			}
		}

		private void DrawSizingGripper(Graphics graphics)
		{
			Rectangle sizingGripperRect = SizingGripperRect;
			if (sizingGripperRect.Width > 0 && sizingGripperRect.Height > 0)
			{
				Image sizingGripperDown = MouseDownSizingGripper ? ResMgr.Table.SizingGripperDown : (MouseHoverSizingGripper ? ResMgr.Table.SizingGripperHover : ResMgr.Table.SizingGripperNormal);
				graphics.DrawImage(sizingGripperDown, sizingGripperRect);
			}
		}

		/// <summary>
		/// Each click lowers the content form's ViewRotate by one; toolbar button 12 does the same.
		/// </summary>
		protected void OnRotateButtonClick()
		{
			if (contentForm != null)
			{
				contentForm.ViewRotate--;
				contentForm.BringToFront();
			}
		}

		/// <summary>
		/// Flips the saved Topmost setting and applies it to all mirror windows through the
		/// manager, then redraws so the button image follows.
		/// </summary>
		protected void OnTopButtonClick()
		{
			AppSettings.Topmost = !AppSettings.Topmost;
			MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
			UpdateWindowShow();
		}

		/// <summary>
		/// Returns true only when it closed the setting or gifts panel, telling the caller the
		/// click was used; both panels are closed together.
		/// </summary>
		protected virtual bool OnHomeButtonClick()
		{
			if (contentForm != null && (contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Setting) || contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Gifts)))
			{
				contentForm.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, showing: false);
				contentForm.ShowExtPanel(MirrorContentForm.PanelIndex.Gifts, showing: false);
				return true;
			}
			return false;
		}

		protected virtual void OnBackButtonClick()
		{
		}

		protected virtual void OnRecentButtonClick()
		{
		}

		/// <summary>
		/// Does nothing until both owned forms exist. The toolbar is hidden and pending messages
		/// run first so it is not seen mid-move. Entering saves both sizes, drops topmost for all
		/// windows and takes the screen bounds from ScreenHelper; leaving restores topmost and
		/// either recomputes the size when the show size changed meanwhile or restores the saved
		/// one.
		/// </summary>
		protected virtual void OnFullscreenedChanged()
		{
			if (toolbarForm != null && contentForm != null)
			{
				UpdateWindowShow();
				toolbarForm.Hide();
				Application.DoEvents();
				toolbarForm.FullscreenShow = Fullscreened;
				if (Fullscreened)
				{
					sizeBeforeFullscreen = Size;
					showSizeBeforeFullscreen = contentForm.ShowScreenSize;
					MirrorFormsMgr.SetTopmost(topmost: false);
					Bounds = ScreenHelper.GetControlInsideScreenBounds(this, alignToCenter: false);
					UpdateToolbar();
					toolbarForm.TopMost = true;
				}
				else
				{
					MirrorFormsMgr.SetTopmost(AppSettings.Topmost);
					if (showSizeBeforeFullscreen != contentForm.ShowScreenSize)
					{
						UpdateForShowSize(contentForm.ShowScreenSize);
					}
					else
					{
						Size = sizeBeforeFullscreen;
						this.SizeUpdatedForShow(this, EventArgs.Empty);
					}
				}
				// With more than one mirror window in fullscreen, the toolbar stays hidden and the
				// manager lays the windows out.
				if (MirrorFormsMgr.Count > 1 && Fullscreened)
				{
					toolbarForm.Hide();
					MirrorFormsMgr.AutoLayout();
				}
				else
				{
					toolbarForm.Show();
					toolbarForm.BringToFront();
					contentForm.BringToFront();
				}
				fullscreenTipForm?.Close();
				// The fullscreen tip is shown once: the setting is turned off and saved right
				// away, and closing the tip brings this window back to front.
				if (Fullscreened && AppSettings.ShowFullscreenTip)
				{
					fullscreenTipForm = new FullscreenTipForm();
					fullscreenTipForm.TopMost = true;
					fullscreenTipForm.Owner = this;
					fullscreenTipForm.StartPosition = FormStartPosition.CenterScreen;
					fullscreenTipForm.FormClosed += delegate
					{
						BringToFront();
						fullscreenTipForm = null;
					};
					fullscreenTipForm.Show();
					AppSettings.ShowFullscreenTip = false;
					AppSettings.Save();
				}
			}
		}

		/// <summary>
		/// Pads the show size, then limits it to 19/20 of the working-area width and its full
		/// height, keeping the aspect ratio. E.g. show 1080x1920 unscaled, padding 20 by 100,
		/// working area 1920x1040: the padded 1100x2020 is too tall, so height becomes 1040 and
		/// width 1080*(1040-100)/1920 + 20 = 548. With useCurSize, hitting any limit returns the
		/// current size instead.
		/// </summary>
		protected virtual Size CalcSizeForShow(Size showSize, bool scaleSize, bool useCurSize, Size specifiedMaxSize)
		{
			if (showSize.IsEmpty)
			{
				return WinDefaultSize;
			}
			int horizontal = ContentPad.Horizontal;
			int vertical = ContentPad.Vertical;
			Size size = scaleSize ? DpiHelper.GetScaledSize(showSize) : showSize;
			Size size2 = new Size(size.Width + horizontal, size.Height + vertical);
			// Limits come from the screen holding this window, so the same show size can give
			// different sizes on different monitors.
			Size size3 = Screen.FromHandle(Handle).WorkingArea.Size;
			size3.Width = size3.Width * 19 / 20;
			size3.Height = size3.Height;
			if (specifiedMaxSize.Width > 0 && specifiedMaxSize.Width < size3.Width)
			{
				size3.Width = specifiedMaxSize.Width;
			}
			if (specifiedMaxSize.Height > 0 && specifiedMaxSize.Height < size3.Height)
			{
				size3.Height = specifiedMaxSize.Height;
			}
			if (size2.Height > size3.Height)
			{
				if (useCurSize)
				{
					return Size;
				}
				int num = size3.Height;
				int width = (int)((double)showSize.Width * ((double)num - (double)vertical) / (double)showSize.Height) + horizontal;
				size2 = new Size(width, num);
			}
			if (size2.Width > size3.Width)
			{
				if (useCurSize)
				{
					return Size;
				}
				int width2 = size3.Width;
				int height = (int)((double)showSize.Height * ((double)width2 - (double)horizontal) / (double)showSize.Width) + vertical;
				size2 = new Size(width2, height);
			}
			// Applied after the width limit, so a tall minimum height can push the width back over
			// that limit.
			if (size2.Height < MinHeight)
			{
				if (useCurSize)
				{
					return Size;
				}
				int num2 = MinHeight;
				int width3 = (int)((double)showSize.Width * ((double)num2 - (double)vertical) / (double)showSize.Height) + horizontal;
				size2 = new Size(width3, num2);
			}
			return size2;
		}

		/// <summary>
		/// Whether a press becomes a resize or a move is decided by the gripper pressed flags at
		/// this moment, so those must already be set by OnMouseDown.
		/// </summary>
		protected void BeginMouseDownMoving(Point mousePos)
		{
			movingStartMousePos = mousePos;
			if (MouseDownSizingGripper || MouseDownLUGripper || MouseDownLDGripper || MouseDownRUGripper || MouseDownRDGripper)
			{
				movingStartContentSize = ContentForm.Size;
				movingStartRect = new Rectangle(base.Left, base.Top, base.Width, base.Height);
				mouseDownResizing = true;
			}
			else
			{
				movingStartWindowPos = Location;
				mouseDownMoving = true;
			}
		}

		/// <summary>
		/// Also resets the move origin to the current location.
		/// </summary>
		protected void EndMouseDownMoving()
		{
			mouseDownResizing = (mouseDownMoving = false);
			movingStartWindowPos = Location;
		}

		/// <summary>
		/// Only vertical mouse movement drives the size, reversed for the top grippers, and width
		/// follows the starting aspect ratio. E.g. content 540x960 dragged down 96 px gives 1056
		/// high by 594 wide. The new top and left come out as old bottom or right minus the new
		/// height or width (the working-area terms cancel), keeping the opposite edge fixed; a new
		/// top above zero only sets the size.
		/// </summary>
		private void ResizeWindow(Point mousePos)
		{
			if (movingStartContentSize.Width > 0 && movingStartContentSize.Height > 0)
			{
				int num = mousePos.Y - movingStartMousePos.Y;
				if (MouseDownLUGripper || MouseDownRUGripper)
				{
					num = movingStartMousePos.Y - mousePos.Y;
				}
				float num2 = (float)movingStartContentSize.Width / (float)movingStartContentSize.Height;
				float num3 = (float)movingStartContentSize.Height + (float)num;
				float num4 = num3 * num2;
				Size size = Screen.FromHandle(Handle).WorkingArea.Size;
				if (num4 > 0f && num3 > 0f)
				{
					Size size2 = new SizeF(num4, num3).ToSize();
					if (size2 != movingStartContentSize)
					{
						// useCurSize makes a size that would pass a screen or height limit return
						// the current size, so the window stops growing instead of jumping.
						Size size3 = CalcSizeForShow(size2, false, true, Size.Empty);
						int num5 = size.Height - (size.Height - movingStartRect.Top - movingStartRect.Height) - size3.Height;
						int num6 = size.Width - (size.Width - movingStartRect.Left - movingStartRect.Width) - size3.Width;
						if (num5 < 0)
						{
							Size = size3;
							return;
						}
						if (MouseDownRUGripper)
						{
							base.Top = num5;
						}
						if (MouseDownLDGripper)
						{
							base.Left = num6;
						}
						if (MouseDownLUGripper)
						{
							base.Left = num6;
							base.Top = num5;
						}
						Size = size3;
					}
				}
			}
		}

		private void MoveWindow(Point mousePos)
		{
			int dx = mousePos.X - movingStartMousePos.X;
			int dy = mousePos.Y - movingStartMousePos.Y;
			Location = new Point(movingStartWindowPos.X + dx, movingStartWindowPos.Y + dy);
		}

		/// <summary>
		/// Hover flags are mutually exclusive, so at most one tooltip is set per move; OnMouseLeave
		/// clears it.
		/// </summary>
		private void ShowToolTip()
		{
			if (MouseHoverBtnClose)
			{
				toolTip.SetToolTip(this, LangEx.Get("Close"));
			}
			if (MouseHoverBtnMin)
			{
				toolTip.SetToolTip(this, LangEx.Get("ScreenMin"));
			}
			if (MouseHoverBtnRotate)
			{
				toolTip.SetToolTip(this, LangEx.Get("ScreenRotate"));
			}
			if (MouseHoverBtnOnTop)
			{
				toolTip.SetToolTip(this, LangEx.Get("Topmost"));
			}
		}

		/// <summary>
		/// Button 6 shows or hides the whiteboard. Button 8 records a usage event and opens the
		/// game keyboard only when authorised; otherwise it starts ads, warns about the trial and
		/// deselects the button afterwards through SafeBeginInvokeCallback, so it does not stay
		/// selected.
		/// </summary>
		private void OnToolButtonSelectedChanged(object sender, int buttonIndex, bool selected)
		{
			if (buttonIndex == 6)
			{
				contentForm.ShowWhiteBoard(selected);
			}
			else if (buttonIndex == 8)
			{
				BehaviorData.AddEvent("click_toolBar_gameKeyBoard", new Dictionary<string, string>
				{
					{
						"isVip",
						Account.IsActived ? "1" : "0"
					}
				});
				if (RegisterMgr.CheckOperAuthoried(AuthoriedOper.GameKeyboard))
				{
					contentForm.ShowKeyboard(selected);
					EnableReverseControledButtons();
				}
				else
				{
					contentForm.RequestAdsStart();
					RegisterMgr.WarnTrial(this, buttonIndex);
					this.SafeBeginInvokeCallback(delegate
					{
						toolbarForm?.SelectButton(8, selected: false);
					});
				}
			}
		}

		/// <summary>
		/// Values outside 0 to 100 are ignored; an accepted value is saved and passed to an open
		/// keyboard settings window as a fraction, e.g. 75 becomes 0.75.
		/// </summary>
		private void OnToolKeyboardOpacityChanged(int opacityValue)
		{
			if (opacityValue >= 0 && opacityValue <= 100)
			{
				AppSettings.KeyboardOpacity = opacityValue;
				Zenvitor.ZenbeVex.WPF.KeyboardSettingWindow keyboardSettingWindow = contentForm?.KeyboardSetWindow;
				if (keyboardSettingWindow != null)
				{
					keyboardSettingWindow.KeyboardOpacity = (double)opacityValue / 100.0;
				}
			}
		}

		/// <summary>
		/// Index meanings come from the toolbar. Buttons 14 to 16 act only in fullscreen, and index
		/// 6 only reacts here when the whiteboard is not authorised, since showing it is handled by
		/// the selection callback.
		/// </summary>
		private void OnToolButtonClick(object sender, int buttonIndex)
		{
			switch (buttonIndex)
			{
			case 0:
				ShowTrialReminder();
				break;
			case 1:
				if (!Fullscreened)
				{
					BehaviorData.AddEvent("click_toolBar_fullScreen", new Dictionary<string, string>
					{
						{
							"isVip",
							Account.IsActived ? "1" : "0"
						}
					});
				}
				// Toggles fullscreen only while connected; when disconnected the result is always
				// false.
				Fullscreened = (MirrorConnected && !Fullscreened);
				if (Fullscreened)
				{
					contentForm.OnChangedSize();
				}
				break;
			case 2:
				TakeScreenShot();
				break;
			case 3:
				StartOrStopRecording();
				break;
			case 4:
				contentForm?.ShowReverseControlTip();
				break;
			case 5:
				FileManager.OpenUrl(Urls.VideoEditorProHome);
				break;
			case 7:
				if (App.IsGing)
				{
					FileManager.OpenUrl(Urls.Ging);
				}
				else
				{
					contentForm?.ShowExtPanel(MirrorContentForm.PanelIndex.Gifts, !contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Gifts));
				}
				break;
			case 10:
				if (contentForm != null)
				{
					// A marker file on disk makes the settings button open the USB debugging help
					// panel instead.
					if (File.Exists("C:\\mirrordbg"))
					{
						contentForm.ShowPanel(MirrorContentForm.PanelIndex.UsbDebuggingHelp, -1, -1);
					}
					else
					{
						contentForm.ShowExtPanel(MirrorContentForm.PanelIndex.Setting, !contentForm.IsExtPanelShowing(MirrorContentForm.PanelIndex.Setting));
					}
				}
				break;
			case 6:
				if (!RegisterMgr.CheckOperAuthoried(AuthoriedOper.WhiteBoard) && !Fullscreened)
				{
					RegisterMgr.WarnTrial(this, buttonIndex);
					BehaviorData.AddEvent("click_toolBar_whiteBoard", new Dictionary<string, string>
					{
						{
							"isVip",
							"0"
						}
					});
				}
				break;
			case 11:
				FileDirectoryHelper.OpenDirectory(AppSettings.OutputDir, "");
				break;
			case 12:
				if (ContentForm != null && MirrorConnected)
				{
					contentForm.ViewRotate--;
				}
				break;
			case 13:
				FileManager.OpenUrl(Urls.SmartCustomer);
				break;
			case 14:
				if (Fullscreened)
				{
					OnBackButtonClick();
				}
				break;
			case 15:
				if (Fullscreened)
				{
					OnHomeButtonClick();
				}
				break;
			case 16:
				if (Fullscreened)
				{
					OnRecentButtonClick();
				}
				break;
			case 9:
				if (ContentForm?.CurControlDevice != null)
				{
					screenOffMode = !screenOffMode;
					// Sends 0 when screen-off mode turns on and 2 when it turns off; skipped when
					// no device is under control.
					ContentForm.SendScreenOffEvent(screenOffMode ? 0 : 2);
				}
				break;
			}
		}

		/// <summary>
		/// The licence check runs on both paths.
		/// </summary>
		private void ShowTrialReminder()
		{
			if (App.IsGing)
			{
				RegisterForm.ShowForm(this);
			}
			else
			{
				toolbarForm?.ShowButtonCornerMark(0, show: false);
				contentForm?.ShowAccount();
			}
			contentForm?.CheckIfLicenceUpdated();
		}

		/// <summary>
		/// The content form type is virtual, so a subclass can supply its own content form. The
		/// handlers added here keep its bounds and visibility following this window unless content
		/// is suspended, and its FormClosed clears the field so later handlers see null.
		/// </summary>
		private void CreateContentForm()
		{
			contentForm = (Activator.CreateInstance(ContentFormType) as MirrorContentForm);
			contentForm.Owner = this;
			contentForm.ParentMirrorForm = this;
			contentForm.Bounds = ContentFormBounds;
			SizeChanged += delegate
			{
				if (!contentSuspended)
				{
					if (contentForm is AndroidMirrorContentForm)
					{
						// For the AndroidMirrorContentForm type, the bounds change is done between
						// LockSDLEx and UnLockSDLEx calls.
						Chromecast.ChromecastLib.LockSDLEx();
						contentForm.Bounds = ContentFormBounds;
						Chromecast.ChromecastLib.UnLockSDLEx();
					}
					else if (contentForm != null)
					{
						contentForm.Bounds = ContentFormBounds;
					}
					log.DebugFormat("Content form size: {0}.", contentForm.Size.ToString());
				}
			};
			LocationChanged += delegate
			{
				if (contentForm != null && !contentSuspended)
				{
					contentForm.Bounds = ContentFormBounds;
				}
			};
			VisibleChanged += delegate
			{
				if (contentForm != null && !contentSuspended)
				{
					contentForm.Visible = Visible;
				}
			};
			contentForm.FormClosed += delegate
			{
				contentForm = null;
			};
			// While the whiteboard is shown the record button is disabled and the toolbar gets the
			// whiteboard form; hiding it passes null.
			contentForm.WhiteBoardShownChanged += delegate
			{
				toolbarForm?.EnableButton(3, IsRecordSupported && MirrorConnected && !contentForm.WhiteBoardShown);
				toolbarForm?.SetWhiteBoard(contentForm.WhiteBoardShown ? contentForm.WhiteBoardForm : null);
				toolbarForm?.SelectButton(6, contentForm.WhiteBoardShown);
			};
			// The reverse-control handler is attached only when the content form supports control,
			// so without support the toolbar's reverse-control buttons never change through it.
			if (contentForm.SupportControl)
			{
				contentForm.ReverseControlConnectedChanged += OnContentReverseControlConnectedChanged;
			}
			contentForm.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				HandleFormKeyDown(contentForm, e);
			};
		}

		/// <summary>
		/// Runs through SafeInvokeCallback. For the AndroidMirrorContentForm type, button 4 appears
		/// only while reverse control can still be connected, and buttons 8 and 9 follow the
		/// connection; other content forms hide buttons 4 and 8 and show the reverse tip once
		/// connected, otherwise they show button 8.
		/// </summary>
		private void OnContentReverseControlConnectedChanged(object sender, EventArgs e)
		{
			this.SafeInvokeCallback(delegate
			{
				if (toolbarForm != null && contentForm != null)
				{
					if (contentForm is AndroidMirrorContentForm)
					{
						toolbarForm.ShowButton(4, contentForm.SupportControl && !contentForm.ReverseControlConnected && MirrorConnected);
						toolbarForm.EnableButton(8, contentForm.ReverseControlConnected);
						toolbarForm.ShowButton(9, contentForm.ReverseControlConnected);
					}
					else if (contentForm.ReverseControlConnected && MirrorConnected)
					{
						toolbarForm.ShowiOSReverseButton(4, show: false);
						toolbarForm.ShowButton(8, show: false);
						toolbarForm.ShowAppleReverseTip();
					}
					else
					{
						toolbarForm.ShowButton(8, show: true);
					}
				}
				UpdateWindowShow();
			});
		}

		/// <summary>
		/// Location and size changes both reposition the toolbar and, based on orientation, show
		/// the reverse tip in portrait and close it in landscape. These handlers are added after
		/// the content form's, so the content bounds are already updated when the toolbar moves.
		/// </summary>
		private void CreateToolbarForm()
		{
			toolbarForm = new MirrorToolbarForm();
			toolbarForm.Owner = this;
			toolbarForm.ToolButtonClick += OnToolButtonClick;
			toolbarForm.ToolButtonSelected += OnToolButtonSelectedChanged;
			toolbarForm.KeyboardOpacityChanged += OnToolKeyboardOpacityChanged;
			toolbarForm.Location = GetToolbarLocation();
			base.LocationChanged += delegate
			{
				if (toolbarForm != null)
				{
					UpdateToolbar();
					if (IsLandscape)
					{
						toolbarForm.CloseAppleReverseTip();
					}
					else
					{
						toolbarForm.ShowAppleReverseTip();
					}
				}
			};
			SizeChanged += delegate
			{
				if (toolbarForm != null)
				{
					UpdateToolbar();
					if (IsLandscape)
					{
						toolbarForm.CloseAppleReverseTip();
					}
					else
					{
						toolbarForm.ShowAppleReverseTip();
					}
				}
			};
			VisibleChanged += delegate
			{
				if (toolbarForm != null)
				{
					toolbarForm.Visible = Visible;
				}
			};
			toolbarForm.FormClosed += delegate
			{
				toolbarForm = null;
			};
			toolbarForm.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				HandleFormKeyDown(toolbarForm, e);
			};
			toolbarForm.ShowButton(8, ContentForm?.SupportControl ?? false);
		}

		/// <summary>
		/// Must run after a size or orientation change, because GetToolbarLocation depends on the
		/// current layout.
		/// </summary>
		private void UpdateToolbar()
		{
			toolbarForm.IsLandscape = IsLandscape;
			toolbarForm.Location = GetToolbarLocation();
		}

		/// <summary>
		/// Mirroring durations stop first. A non-only window closes without asking; the only window
		/// may ask for confirmation, then either exits the program when the close action setting is
		/// 1 or just hides, showing the watermark first for an unactivated account.
		/// </summary>
		private void OnClosebtnClicked()
		{
			if (ContentForm.Mirroring)
			{
				ContentForm.MirroringStopDurations(isClosing: false);
			}
			if (!MirrorFormsMgr.IsTheOnlyForm(this))
			{
				DoClose();
				return;
			}
			if (AppSettings.WindowCloseConfirm)
			{
				using (CloseConfirmForm closeConfirmForm = new CloseConfirmForm())
				{
					if (closeConfirmForm.ShowDialog(this) != DialogResult.OK)
					{
						return;
					}
				}
			}
			if (AppSettings.WindowCloseAction != 1)
			{
				if (!Account.IsActived)
				{
					ContentForm.SetwaterMarkVisible();
				}
				Hide();
			}
			else
			{
				AppMainForm.Instance.ExitProgram();
			}
		}

		/// <summary>
		/// Button states are refreshed on every call, even when the value did not change. A
		/// disconnect also leaves fullscreen, hides the reverse-control and screen-off buttons and
		/// clears the whiteboard; ConnectedChanged is raised last.
		/// </summary>
		private void OnMirrorConnectedChanged()
		{
			EnableReverseControledButtons();
			if (!MirrorConnected)
			{
				Fullscreened = false;
				if (toolbarForm != null)
				{
					toolbarForm.ShowButton(4, show: false);
					toolbarForm.ShowButton(9, show: false);
				}
				contentForm?.ClearWhiteBoard();
				contentForm?.Refresh();
			}
			this.ConnectedChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// While the keyboard button (8) is selected, screenshot (2), record (3), fullscreen (1)
		/// and whiteboard (6) are disabled; the whiteboard also stays off during any recording.
		/// </summary>
		private void EnableReverseControledButtons()
		{
			if (toolbarForm != null)
			{
				bool flag = toolbarForm.IsButtonSelected(8);
				toolbarForm.EnableButton(2, !flag && MirrorConnected);
				toolbarForm.EnableButton(3, IsRecordSupported && !flag && MirrorConnected && SupportRecording);
				toolbarForm.EnableButton(1, !flag && MirrorConnected);
				toolbarForm.EnableButton(6, !flag && MirrorConnected && !Recorder.Recording);
			}
		}

		/// <summary>
		/// A recording in progress is stopped only by the window that started it; for any other
		/// window the press does nothing. A start is logged before the preconditions are checked,
		/// and RecordingForm is claimed only when connected with the whiteboard hidden.
		/// </summary>
		private void StartOrStopRecording()
		{
			if (Recorder.Recording)
			{
				if (RecordingForm == this)
				{
					contentForm?.SetRecording(recording: false);
					if (Recorder.LastStartTime.HasValue)
					{
						BehaviorData.AddEvent("click_toolBar_recordScreen_stop", new Dictionary<string, string>
						{
							{
								"timesec",
								TimeHelper.SecondFormStart.ToString()
							},
							{
								"duration",
								((int)(DateTime.Now - Recorder.LastStartTime.Value).TotalSeconds).ToString()
							}
						});
					}
				}
				return;
			}
			BehaviorData.AddEvent("click_toolBar_recordScreen_start", new Dictionary<string, string>
			{
				{
					"quality",
					AppSettings.RecVideoQuality
				},
				{
					"format",
					AppSettings.OutputVideoFileFormat
				},
				{
					"timesec",
					TimeHelper.SecondFormStart.ToString()
				},
				{
					"decode",
					AppSettings.RecHardCode ? "1" : "0"
				},
				{
					"voice",
					RecordEnv.UsingAudioInput.ToString()
				},
				{
					"isVip",
					Account.IsActived ? "1" : "0"
				}
			});
			if (MirrorConnected && contentForm != null && !contentForm.WhiteBoardShown)
			{
				RecordingForm = this;
				contentForm.SetRecording(recording: true);
			}
		}

		/// <summary>
		/// Pairs with UnBindRecEvents in OnClosed; each handler wraps its work in
		/// SafeInvokeCallback.
		/// </summary>
		private void BindRecEvents()
		{
			Zenvitor.Utils.Record.Rec.onStart += OnRecStart;
			Zenvitor.Utils.Record.Rec.onRecording += OnRecRecording;
			Zenvitor.Utils.Record.Rec.onError += OnRecError;
			Zenvitor.Utils.Record.Rec.onStopping += OnRecStopping;
			Zenvitor.Utils.Record.Rec.onStopped += OnRecStopped;
			Zenvitor.Utils.Record.Rec.onProcessing += OnRecProcessing;
			Zenvitor.Utils.Record.Rec.onCompleted += OnRecCompleted;
			Recorder.RecordingChanged += OnRecorderRecordingChanged;
		}

		private void UnBindRecEvents()
		{
			Zenvitor.Utils.Record.Rec.onStart -= OnRecStart;
			Zenvitor.Utils.Record.Rec.onRecording -= OnRecRecording;
			Zenvitor.Utils.Record.Rec.onError -= OnRecError;
			Zenvitor.Utils.Record.Rec.onStopping -= OnRecStopping;
			Zenvitor.Utils.Record.Rec.onStopped -= OnRecStopped;
			Zenvitor.Utils.Record.Rec.onProcessing -= OnRecProcessing;
			Zenvitor.Utils.Record.Rec.onCompleted -= OnRecCompleted;
			Recorder.RecordingChanged -= OnRecorderRecordingChanged;
		}

		/// <summary>
		/// Disables the whiteboard button in every mirror window, not just the recording one;
		/// OnRecStopped enables it again where connected.
		/// </summary>
		private void OnRecStart(string sessionID)
		{
			this.SafeInvokeCallback(delegate
			{
				toolbarForm?.EnableButton(6, enable: false);
			});
		}

		private void OnRecStopped(string sessionID, Zenvitor.Utils.Record.enumRecStopType stopType, string outputFile)
		{
			this.SafeInvokeCallback(delegate
			{
				toolbarForm?.EnableButton(6, MirrorConnected);
			});
		}

		/// <summary>
		/// Converts elapsed milliseconds to whole seconds, e.g. 65400 becomes 65; windows not
		/// recording only keep their record button disabled.
		/// </summary>
		private void OnRecRecording(string sessionID, long millisecond, long dataSize)
		{
			this.SafeInvokeCallback(delegate
			{
				if (RecordingForm == this)
				{
					toolbarForm?.SetRecordingStatus(recording: true, millisecond / 1000, -1);
				}
				else
				{
					toolbarForm?.EnableButton(3, enable: false);
				}
			});
		}

		private void OnRecStopping(string sessionID, Zenvitor.Utils.Record.enumRecStopType stopType, string outputFile, long millisecond)
		{
			this.SafeInvokeCallback(delegate
			{
				if (RecordingForm == this)
				{
					toolbarForm?.EnableButton(3, MirrorConnected);
				}
			});
		}

		private void OnRecError(string sessionID, Zenvitor.Utils.Record.enumErrorCode erroCode, string message)
		{
			this.SafeInvokeCallback(delegate
			{
				if (RecordingForm == this)
				{
					toolbarForm?.EnableButton(3, MirrorConnected);
				}
			});
		}

		/// <summary>
		/// Passes a zero time and the percentage; OnRecRecording passes -1 as the percentage
		/// instead.
		/// </summary>
		private void OnRecProcessing(string sessionID, int percent, string videoFile, string audioFile, string outputFile)
		{
			this.SafeInvokeCallback(delegate
			{
				if (RecordingForm == this)
				{
					toolbarForm?.SetRecordingStatus(recording: true, 0L, percent);
				}
			});
		}

		private void OnRecCompleted(string sessionID, Zenvitor.Utils.Record.MediaInfo mi)
		{
			this.SafeInvokeCallback(delegate
			{
				if (RecordingForm == this)
				{
					toolbarForm?.SetRecordingStatus(recording: false, 0L, -1);
					toolbarForm?.EnableButton(3, MirrorConnected);
				}
			});
		}

		/// <summary>
		/// Other windows disable their record button while any recording runs and enable it once it
		/// ends.
		/// </summary>
		private void OnRecorderRecordingChanged(object sender, EventArgs e)
		{
			this.SafeInvokeCallback(delegate
			{
				if (RecordingForm != this)
				{
					toolbarForm?.EnableButton(3, !Recorder.Recording);
				}
			});
		}

		/// <summary>
		/// Copying mouseOnSelf here, not in OnMouseMove, delays title show and hide to the next
		/// tick; at the default 100 ms interval, 20 ticks is about two seconds between forced
		/// redraws.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			if (!SuspendCheckMouseOnSelf)
			{
				MouseIsHover = mouseOnSelf;
			}
			else
			{
				tickCount++;
				if (tickCount == 20)
				{
					tickCount = 0;
					if (base.Visible && base.WindowState != FormWindowState.Minimized)
					{
						UpdateWindowShow();
					}
				}
			}
		}

		/// <summary>
		/// In game mode, keys from this window or the toolbar are sent to the content form as game
		/// keys and marked handled; keys raised by the content form itself still go through the
		/// hotkey mapping.
		/// </summary>
		private void HandleFormKeyDown(Form sender, KeyEventArgs e)
		{
			if (ContentForm?.IsGameMode ?? false)
			{
				if (sender != ContentForm)
				{
					ContentForm.GameKeyDown(e);
					e.Handled = true;
					return;
				}
			}
			HotkeyAction hotkeyAction = HotkeyHelper.CheckKey(e);
			switch (hotkeyAction)
			{
			case HotkeyAction.Screenshot:
				TakeScreenShot();
				break;
			case HotkeyAction.Recording:
				StartOrStopRecording();
				break;
			case HotkeyAction.AddVolume:
			case HotkeyAction.ReduceVolume:
			case HotkeyAction.Send:
			case HotkeyAction.NewLine:
				ContentForm?.SendHotkeyActionToPhone(hotkeyAction);
				break;
			}
		}

		/// <summary>
		/// Does nothing when disconnected; without authorisation it shows the trial warning on the
		/// content form.
		/// </summary>
		private void TakeScreenShot()
		{
			if (MirrorConnected)
			{
				if (RegisterMgr.CheckOperAuthoried(AuthoriedOper.Screenshot))
				{
					contentForm?.Screenshot();
				}
				else
				{
					RegisterMgr.WarnTrial(contentForm, -1);
				}
			}
		}

		/// <summary>
		/// The window text always becomes the app name, which DrawTitle then paints.
		/// </summary>
		private void OnLanguageChanged()
		{
			Text = App.Name;
		}

		/// <summary>
		/// Remote, cloud and PPT handlers work the same way: they switch the content form to their
		/// panel or back to the connect panel, and turning the mode on restores and shows the
		/// window.
		/// </summary>
		private void OnIsRemoteChanged()
		{
			ContentForm?.ShowPanel(IsRemote ? MirrorContentForm.PanelIndex.Remote : MirrorContentForm.PanelIndex.ConnectControl, -1, -1);
			if (IsRemote)
			{
				Visible = true;
				base.WindowState = FormWindowState.Normal;
			}
		}

		private void OnCloudChanged()
		{
			ContentForm?.ShowPanel(IsCloud ? MirrorContentForm.PanelIndex.Cloud : MirrorContentForm.PanelIndex.ConnectControl, -1, -1);
			if (IsCloud)
			{
				Visible = true;
				base.WindowState = FormWindowState.Normal;
			}
		}

		private void OnIsPPTChanged()
		{
			ContentForm?.ShowPanel(IsPPT ? MirrorContentForm.PanelIndex.PPT : MirrorContentForm.PanelIndex.ConnectControl, -1, -1);
			if (IsPPT)
			{
				Visible = true;
				base.WindowState = FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Only the start time is kept; a disconnect just clears it.
		/// </summary>
		private void StatisticConnectOrUnconnect()
		{
			if (mirrorConnected)
			{
				mirrorStartTime = DateTime.Now;
			}
			else if (mirrorStartTime.HasValue)
			{
				mirrorStartTime = null;
			}
		}

		/// <summary>
		/// Disposes the container that owns the timer and tooltip before the base disposes the
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The timer's interval is left at its default and it is started in OnShown; ClientSize is
		/// only a design value, since OnLoad replaces the size with WinDefaultSize.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			base.SuspendLayout();
			this.timer.Tick += new System.EventHandler(this.timer_Tick);
			base.AutoScaleDimensions = new System.Drawing.SizeF(120f, 120f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(355, 326);
			this.Margin = new System.Windows.Forms.Padding(8, 8, 8, 8);
			this.MaximizeBox = false;
			this.Name = "MirrorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "";
			base.ResumeLayout(false);
		}
	}
}
