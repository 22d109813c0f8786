using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Overlay over the DLNA player form: a title bar with the play status, the media's length and
    /// minimise, maximise and close buttons, and the trial logo. The bar hides after a few seconds
    /// without mouse movement.
    /// </summary>
    public partial class DlnaWindow : Window
    {
        /// <summary>
        /// Seconds without mouse movement after which the bar hides.
        /// </summary>
        private const int BarHideSeconds = 3;

        private readonly DispatcherTimer hoverTimer;
        private int hoverTime;

        public EventHandler DlnaMinHandle = null;
        public EventHandler DlnaMaxHandle = null;
        public EventHandler DlnaCloseHandle = null;

        /// <summary>
        /// Whether the player form is in double-click full screen.
        /// </summary>
        public bool FullScreen { get; set; }

        /// <summary>
        /// Seconds since the mouse last moved over the player; setting 0 shows the bar again.
        /// </summary>
        public int HoverTime
        {
            get { return hoverTime; }
            set
            {
                hoverTime = value;
                bdBar.Visibility = hoverTime < BarHideSeconds ? Visibility.Visible : Visibility.Hidden;
            }
        }

        public DlnaWindow()
        {
            InitializeComponent();
            imgLogo.Source = ImageResFileHelper.GetPngImage("dlnaLogo", true);
            tbStatus.Text = L10N.Get("DlnaPlaying");

            hoverTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            hoverTimer.Tick += (o, e) => HoverTime++;
            Loaded += (o, e) => hoverTimer.Start();
            Closed += (o, e) => hoverTimer.Stop();
        }

        /// <summary>
        /// totalTime is the media's length in milliseconds, shown as h:mm:ss (3725000 gives
        /// "1:02:05"); refresh means a new media started, so the status goes back to playing.
        /// </summary>
        public void InitDlnaWindowData(ulong totalTime, bool refresh)
        {
            var t = TimeSpan.FromMilliseconds(totalTime);
            tbTotalTime.Text = string.Format("{0}:{1:mm}:{1:ss}", (int)t.TotalHours, t);
            if (refresh)
            {
                UpdatePlayerStatus(1);
            }
        }

        /// <summary>
        /// 2 is paused; any other state reported while the player is open counts as playing.
        /// The engine reports from its own thread, so the change is made on the window's dispatcher.
        /// </summary>
        public void UpdatePlayerStatus(int status)
        {
            Dispatcher.Invoke(new Action(() => tbStatus.Text = L10N.Get(status == 2 ? "DlnaPaused" : "DlnaPlaying")));
        }

        public void SetLogoVisible(bool visible)
        {
            imgLogo.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void Bar_MouseMove(object sender, MouseEventArgs e)
        {
            HoverTime = 0;
        }

        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            DlnaMinHandle?.Invoke(this, e);
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            DlnaMaxHandle?.Invoke(this, e);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DlnaCloseHandle?.Invoke(this, e);
        }
    }
}
