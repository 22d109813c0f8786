/*
 * Shows a driver-install page with a progress bar. Each time the page becomes visible it launches
 * the installer on a new worker thread. Once the process has started, a 1 s timer adds a random
 * step to Progress; reaching 100 raises InstallDriverHandle, while a launch exception raises
 * InstallDriverFailedHandle. The bar is paced by the timer alone, and hiding the page stops the
 * timer and returns Progress to 0.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class InstallDriverPanel : UserControlEx
    {

        /// <summary>
        /// Raised with a null sender and null args when Progress reaches 100.
        /// </summary>
        public event EventHandler InstallDriverHandle;
        public event EventHandler InstallDriverFailedHandle;

        private int progress;
        /// <summary>
        /// 进度条进度[0,100]
        /// </summary>
        public int Progress
        {
            get { return progress; }
            set
            {
                // Out-of-range values are clamped, e.g. 95 + 15 = 110 is stored as 100; only a
                // real change calls OnProgressChanged.
                var newValue = value < 0 ? 0 : (value > 100 ? 100 : value);
                if (newValue != progress)
                {
                    progress = newValue;
                    OnProgressChanged();
                }
            }
        }
        log4net.ILog log = log4net.LogManager.GetLogger(typeof(InstallDriverPanel));


        #region 布局

        public InstallDriverPanel()
        {
            InitializeComponent();
            this.LoadVisiualStyle();
        }

        #endregion //布局

        /// <summary>
        /// Outside the designer, the bar is synced with Progress once at load.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.OnLanguageChanged();
            this.SizeChanged += (a, d) => UpdateLayout();
            this.VisibleChanged += (a, d) => UpdateLayout();
            this.picInstallDriver.Image = ResMgr.Table.AusInstall;
            picInstallDriver.SizeMode = PictureBoxSizeMode.Zoom;
            if (!DesignMode)
            {
                OnProgressChanged();
            }
        }

        /// <summary>
        /// Each show starts another install thread and installer process. Hiding resets Progress to
        /// 0, which also empties the bar through OnProgressChanged.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                Thread t = new Thread(new ThreadStart(InstallDriver));
                t.Start();
            }
            else
            {
                progressTimer.Stop();
                Progress = 0;
            }
        }

        private void LoadVisiualStyle()
        {
            this.lblDriver.Font = Fonts.Font18Bold;

            // A height of 0 sets no height limit, so the auto-sized label wraps at this width.
            this.lblDriver.MaximumSize = DpiHelper.GetScaledSize(this.Width - 30, 0);
        }

        /// <summary>
        /// The event fires before the reset. Setting Progress to 0 re-enters this method once with
        /// 0, which is below 100 and stops there.
        /// </summary>
        private void OnProgressChanged()
        {
            progressBar.Progress = Progress;
            if (progressBar.Progress >= 100)
            {
                InstallDriverHandle?.Invoke(null, null);
                Progress = 0;
                progressTimer.Stop();
            }
        }

        /// <summary>
        /// Next(12, 18) returns 12 to 17, so from 0 the bar needs 6 ticks (6 × 17 = 102) to 9 ticks
        /// (8 × 12 = 96 falls short), about 6 to 9 s.
        /// </summary>
        private void progressTimer_Tick(object sender, EventArgs e)
        {
            this.SafeInvokeCallback(new MethodInvoker(() =>
            {
                // 增长进度
                // 增长量
                Progress += new Random().Next(12, 18);
            }));
        }

        /// <summary>
        /// The bar starts only after Process.Start returns. A declined elevation prompt throws
        /// first, so the bar stays at 0 and InstallDriverFailedHandle is raised. The timer start
        /// and the count go through SafeInvokeCallback because this runs on a worker thread.
        /// </summary>
        private void InstallDriver()
        {
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo(Path.Combine(Application.StartupPath, "WXUsbMaker.exe"));
                processStartInfo.CreateNoWindow = true;
                processStartInfo.UseShellExecute = true;
                processStartInfo.Verb = "runas";
                using (Process process = new Process())
                {
                    process.StartInfo = processStartInfo;
                    process.Start();
                    //启动进度加载
                    this.SafeInvokeCallback(new MethodInvoker(() =>
                    {
                        BehaviorData.AddCount("expose_installDrive", 1);
                        progressTimer.Start();
                    }));
                    // Blocks only this worker thread, so the bar may finish before or after the
                    // installer exits.
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in Installing driver,{0}", ex.Message);
                InstallDriverFailedHandle?.Invoke(null, null);
            }
        }

        /// <summary>
        /// A label wider than the panel is pinned to the scaled 30 px margin instead of being
        /// centred.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            //imgDriver
            this.picInstallDriver.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            this.picInstallDriver.Width = this.Width - this.picInstallDriver.Left * 2;
            this.picInstallDriver.Height = this.Height / 3;
            //lblDriver
            this.lblDriver.Left = (this.Width - this.lblDriver.Width) / 2;
            this.lblDriver.Top = this.picInstallDriver.Bottom + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            if (lblDriver.Width > this.Width)
            {
                lblDriver.Left = DpiHelper.GetScaledValue(30, ScaleXY.X);
            }
            //progressBar
            this.progressBar.Top = this.lblDriver.Bottom + DpiHelper.GetScaledValue(38, ScaleXY.Y);
            this.progressBar.Left = (this.ClientSize.Width - this.progressBar.Width) / 2;
            this.ResumeLayout();
        }

        /// <summary>
        /// The layout is redone because the auto-sized label's width follows its text.
        /// </summary>
        private void OnLanguageChanged()
        {
            this.lblDriver.Text = LangEx.Get("InstallDriverApp");
            this.UpdateLayout();
        }
        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件
        private System.Windows.Forms.Label lblDriver;
        private System.Windows.Forms.PictureBox picInstallDriver;
        private ConnectProgressBar progressBar;
        private System.Windows.Forms.Timer progressTimer;
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// progressTimer is added to components, so Dispose disposes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDriver = new System.Windows.Forms.Label();
            this.picInstallDriver = new System.Windows.Forms.PictureBox();
            this.progressBar = new Zenvitor.ZenbeVex.Controls.ConnectProgressBar();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picInstallDriver)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDriver
            // 
            this.lblDriver.AutoSize = true;
            this.lblDriver.Location = new System.Drawing.Point(68, 357);
            this.lblDriver.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDriver.Name = "lblDriver";
            this.lblDriver.Size = new System.Drawing.Size(209, 12);
            this.lblDriver.TabIndex = 0;
            this.lblDriver.Text = "Device drivers are being installed";
            // 
            // picInstallDriver
            // 
            this.picInstallDriver.Location = new System.Drawing.Point(30, 64);
            this.picInstallDriver.Margin = new System.Windows.Forms.Padding(2);
            this.picInstallDriver.Name = "picInstallDriver";
            this.picInstallDriver.Size = new System.Drawing.Size(282, 249);
            this.picInstallDriver.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picInstallDriver.TabIndex = 3;
            this.picInstallDriver.TabStop = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(23, 409);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(312, 40);
            this.progressBar.TabIndex = 4;
            // 
            // progressTimer
            // 
            this.progressTimer.Interval = 1000;
            this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
            // 
            // InstallDriverPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.picInstallDriver);
            this.Controls.Add(this.lblDriver);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "InstallDriverPanel";
            this.Size = new System.Drawing.Size(338, 500);
            ((System.ComponentModel.ISupportInitialize)(this.picInstallDriver)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
