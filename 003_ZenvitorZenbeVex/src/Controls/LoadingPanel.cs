/*
 * Shows a connecting screen with a loading animation and a delayed tip, run by a one-second timer
 * that starts each time the panel becomes visible. OnLoad fills in text and images and hooks
 * resizing to UpdateLayout. OnVisibleChanged hides the tip and zeroes the count. loadTimer_Tick
 * shows the tip and raises TimeOutHandle while AusServiceMgr reports the device unplugged; the
 * host halts it with StopTimeTick.
 */
using Zenvitor.ZenbeVex;
using Zenvitor.ZenbeVex.AusLib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class LoadingPanel : UserControlEx
    {
        public LoadingPanel()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent because it styles the controls created there, and it
            // reads Width while that is still the 338 set in InitializeComponent.
            LoadVisualStyle();
        }

        /// <summary>
        /// Ticks since the panel was shown or since the tip last reset it; the tick handler
        /// compares it with 5, 6 and 12.
        /// </summary>
        private int timerCount;
        private bool showNewTip;

        #region event

        /// <summary>
        /// Raised on each tick whose count is above 12 while unplugged; the tick handler never
        /// stops the timer, so this repeats every second until StopTimeTick runs or the device
        /// returns.
        /// </summary>
        public event EventHandler TimeOutHandle;

        #endregion

        //防止重复计数 导致错误弹出界面
        public void StopTimeTick()
        {
            timerCount = 0;
            loadTimer.Stop();
        }

        #region load and resize

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (s, a) => { UpdateLayout(); };

            picLoading.Image = ResMgr.Table.AusAnimationLoading;
            picLoading.SizeMode = PictureBoxSizeMode.Zoom;

            picTip.Image = ResMgr.Table.AusLoadTip;
            picTip.Size = DpiHelper.GetScaledSize(16, 16);
            picTip.SizeMode = PictureBoxSizeMode.Zoom;

            showNewTip = false;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (Visible)
            {
                picTip.Visible = lblTip.Visible = false;
                timerCount = 0;
                showNewTip = false;
                // Hiding the panel does not stop the timer; only StopTimeTick does.
                loadTimer.Start();
            }
        }

        private void LoadVisualStyle()
        {
            lblLoading.Font = Fonts.Font18Bold;
            lblTip.Font = Fonts.Font14;

            // Caps the tip at the panel width less 30 so long text wraps; a zero height means no
            // height limit.
            lblTip.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
        }

#endregion

        #region events

        /// <summary>
        /// Tick 6 shows the tip, resets the count and sets showNewTip. After that, an unplugged
        /// device keeps counting up, so the timeout first fires 6 + 13 = 19 ticks after showing.
        /// showNewTip is reset on load and on each show.
        /// </summary>
        private void loadTimer_Tick(object sender, EventArgs e)
        {
            timerCount++;
            if (timerCount > 5)
            {
                // Once the first tip has shown, an unplugged device gets the second text and the
                // count is not reset, so it climbs toward the timeout.
                if (AusServiceMgr.IsAusUnplug && showNewTip)
                {
                    lblTip.Text = LangEx.Get("AusloadTip2");
                }
                else
                {
                    //曝光
                    if (timerCount == 6)
                    {
                        // The exposure is counted only when this branch is reached at exactly six;
                        // if it is reached later, as when the device returns after the count
                        // passed six, the tip resets without counting.
                        BehaviorData.AddCount("expose_timeoutPage");
                    }
                    lblTip.Text = LangEx.Get("AusloadTip");
                    picTip.Visible = lblTip.Visible = true;
                    timerCount = 0;
                    showNewTip = true;
                }
            }

            if (timerCount > 12 && AusServiceMgr.IsAusUnplug)
            {
                TimeOutHandle?.Invoke(sender, e);
            }
        }

        #endregion

        #region update layout and language

        /// <summary>
        /// With unscaled values, a 338 by 496 panel gets an animation 278 wide and 165 tall,
        /// starting 30 from the left.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();

            picLoading.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            picLoading.Height = this.Height / 3;
            picLoading.Width = this.Width - picLoading.Left * 2;


            lblLoading.Top = picLoading.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            lblLoading.Left = (this.Width - lblLoading.Width) / 2;

            lblTip.Left = (this.Width - lblTip.Width) / 2;
            lblTip.Top = lblLoading.Bottom + DpiHelper.GetScaledValue(24, ScaleXY.Y);

            // A tip wider than the panel would get a negative centered left, so it is pinned 24
            // from the edge instead.
            if (lblTip.Width > this.Width)
            {
                lblTip.Left = DpiHelper.GetScaledValue(24, ScaleXY.X);
            }
            picTip.Top = lblTip.Top + DpiHelper.GetScaledValue(3, ScaleXY.Y);
            picTip.Left = lblTip.Left - DpiHelper.GetScaledValue(18, ScaleXY.X);

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblLoading.Text = LangEx.Get("ScreenConnect");
            lblTip.Text = LangEx.Get("AusloadTip");
            UpdateLayout();
        }

        #endregion

        #region designer

        private IContainer components;
        private Label lblLoading;
        private PictureBox picLoading;
        private PictureBox picTip;
        private Label lblTip;
        private Timer loadTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblLoading = new Label();
            this.lblTip = new Label();
            this.picTip = new PictureBox();
            this.picLoading = new PictureBox();
            this.loadTimer = new Timer(this.components);
            ((ISupportInitialize)this.picTip).BeginInit();
            ((ISupportInitialize)this.picLoading).BeginInit();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.Location = new Point(103, 316);
            this.lblLoading.Margin = new Padding(2, 0, 2, 0);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(89, 12);
            this.lblLoading.TabIndex = 0;
            this.lblLoading.Text = "Screen Access ";
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblTip.Location = new Point(76, 350);
            this.lblTip.Margin = new Padding(2, 0, 2, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(281, 12);
            this.lblTip.TabIndex = 3;
            this.lblTip.Text = "Connection timeout, please re-plug the device ";
            // 
            // picTip
            // 
            this.picTip.Location = new Point(60, 350);
            this.picTip.Margin = new Padding(2, 2, 2, 2);
            this.picTip.Name = "picTip";
            this.picTip.Size = new Size(12, 13);
            this.picTip.TabIndex = 2;
            this.picTip.TabStop = false;
            // 
            // picLoading
            // 
            this.picLoading.Location = new Point(61, 78);
            this.picLoading.Margin = new Padding(2, 2, 2, 2);
            this.picLoading.Name = "picLoading";
            this.picLoading.Size = new Size(202, 187);
            this.picLoading.SizeMode = PictureBoxSizeMode.Zoom;
            this.picLoading.TabIndex = 1;
            this.picLoading.TabStop = false;
            // 
            // loadTimer
            // 
            this.loadTimer.Interval = 1000;
            this.loadTimer.Tick += new EventHandler(this.loadTimer_Tick);
            // 
            // LoadingPanel
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.picTip);
            this.Controls.Add(this.picLoading);
            this.Controls.Add(this.lblLoading);
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "LoadingPanel";
            this.Size = new Size(338, 496);
            ((ISupportInitialize)this.picTip).EndInit();
            ((ISupportInitialize)this.picLoading).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
