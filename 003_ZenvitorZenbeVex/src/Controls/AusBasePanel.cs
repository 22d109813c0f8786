/*
 * Hosts eight full-size guide pages for connecting a device and moves between them as a state
 * machine keyed by AusBaseGuideType. Changes come from ShowPage, from events the child pages
 * raise, and from timers that poll the native AusLib driver and trust state. Every change goes
 * through the property setter, which runs OnAusGuideTypeChanged to show the matching page and hide
 * the rest. An install attempt runs an external installer on its own thread while a 500 ms UI
 * timer polls the driver state, so the result page depends on the poll and not on the process
 * exit. trustCount and isSecond carry across page changes and feed the retry limit and the
 * telemetry event.
 */
using Zenvitor.ZenbeVex.AusLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class AusBasePanel : ContentPanel
    {

        /// <summary>
        /// ShowPage maps an int to a member by its position, so reordering these members changes
        /// which page an index opens.
        /// </summary>
        public enum AusGuideType
        {
            None,
            CheckDriver,
            TrustScreen,
            Loading,
            Problem,
            InstallSuccess,
            InstallFailed,
            MirrorFailed,
            InstallDriver

        }

        /// <summary>
        /// Starts at None, so the first assignment of any other value always triggers a page
        /// switch.
        /// </summary>
        private AusGuideType ausBaseGuideType;

        /// <summary>
        /// Assigning the current value does nothing, so re-entering the same page neither reruns
        /// the visibility switch nor logs the Loading event again.
        /// </summary>
        public AusGuideType AusBaseGuideType
        {
            get
            {
                return ausBaseGuideType;
            }
            set
            {
                if (value != ausBaseGuideType)
                {
                    ausBaseGuideType = value;
                    // The property is also assigned from worker threads (InstallDriver's catch
                    // block and the install page's failure event), so the switch goes through
                    // SafeInvokeCallback. The lambda reads the field when it runs, not the value
                    // assigned here.
                    this.SafeInvokeCallback(new MethodInvoker(() =>
                    {
                        this.OnAusGuideTypeChanged(ausBaseGuideType);
                    }));
                }
            }
        }

        log4net.ILog log = log4net.LogManager.GetLogger(typeof(AusBasePanel));
        /// <summary>
        /// Sent as the isSecond value of the Loading telemetry event; false until CheckDriver or
        /// InstallDriver has been shown, and never set back to false.
        /// </summary>
        private bool isSecond = false;
        /// <summary>
        /// Polling timer for the current install attempt, recreated by each attempt; the retry
        /// handler stops and disposes the previous one first.
        /// </summary>
        private System.Windows.Forms.Timer installTimer;
        /// <summary>
        /// Ticks since the current attempt started, shared by both tick handlers and reset to 0 at
        /// each start and each result.
        /// </summary>
        private int timeTickCount;
        /// <summary>
        /// Number of times InstallSuccess sent the user back to TrustScreen while the device was
        /// untrusted; reset on CheckDriver and when the limit is hit.
        /// </summary>
        private int trustCount = 0;


        /// <summary>
        /// InitializeComponent leaves installDriverPanel visible, so LoadControlPanel is what
        /// starts every page hidden.
        /// </summary>
        public AusBasePanel()
        {
            this.InitializeComponent();
            this.LoadControlPanel();
        }


        /// <summary>
        /// pageIndex becomes the member with that value's name. For example, 3 gives "Loading" and
        /// so Loading; an index with no member makes GetEnumName return null and Enum.Parse throw.
        /// </summary>
        public override void ShowPage(int pageIndex, int subPageIndex)
        {
            AusBaseGuideType = (AusGuideType)Enum.Parse(typeof(AusGuideType), typeof(AusGuideType).GetEnumName(pageIndex));
        }

        /// <summary>
        /// Whenever this panel is hidden, whatever page is current, the loading page's tick is
        /// stopped.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (!this.Visible)
            {
                loadingPanel.StopTimeTick();
            }
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            loadingPanel.UpdateLanguage();
            mirrorFailedPanel.UpdateLanguage();
        }

        /// <summary>
        /// The check-driver, install-success and install-failed pages share one wifi action, which
        /// leaves this panel for the owner form's MirrorShow panel.
        /// </summary>
        private void checkDriverPanel_WifiConnectEventHandle(object sender, EventArgs e)
        {
            OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.MirrorShow, -1, -1);
        }

        private void installSuccessPanel_WifiConnectEventHandle(object sender, EventArgs e)
        {
            OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.MirrorShow, -1, -1);
        }

        private void installFailedPanel_WifiConnectEventHandle(object sender, EventArgs e)
        {
            OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.MirrorShow, -1, -1);
        }

        /// <summary>
        /// Every case except None shows its own page and hides the other seven. None has no case
        /// and leaves visibility unchanged.
        /// </summary>
        private void OnAusGuideTypeChanged(AusGuideType ausGuidType)
        {
            switch (ausGuidType)
            {
                case AusGuideType.CheckDriver:
                    {
                        // Entering the check step clears the trust retry count, so a new round
                        // gets the full three retries.
                        this.trustCount = 0;
                        isSecond = true;
                        this.checkDriverPanel.Visible = true;
                        this.trustScreenPanel.Visible = false;
                        this.installSuccessPanel.Visible = false;
                        this.installFailedPanel.Visible = false;
                        this.problemPanel.Visible = false;
                        this.loadingPanel.Visible = false;
                        this.mirrorFailedPanel.Visible = false;
                        this.installDriverPanel.Visible = false;
                        break;
                    }
                case AusGuideType.TrustScreen:
                    {
                        this.checkDriverPanel.Visible = false;
                        this.trustScreenPanel.Visible = true;
                        this.installSuccessPanel.Visible = false;
                        this.installFailedPanel.Visible = false;
                        this.problemPanel.Visible = false;
                        this.loadingPanel.Visible = false;
                        this.mirrorFailedPanel.Visible = false;
                        this.installDriverPanel.Visible = false;
                        break;
                    }
                case AusGuideType.Loading:
                    {
                        // Logged on each entry into Loading, with isSecond as "True" or "False".
                        BehaviorData.AddEvent("expose_onconnectionPage", new Dictionary<string, string>
                {
                    {"isSecond",isSecond.ToString() }

                });
                        this.checkDriverPanel.Visible = false;
                        this.trustScreenPanel.Visible = false;
                        this.installSuccessPanel.Visible = false;
                        this.installFailedPanel.Visible = false;
                        this.problemPanel.Visible = false;
                        this.loadingPanel.Visible = true;
                        this.mirrorFailedPanel.Visible = false;
                        this.installDriverPanel.Visible = false;
                        break;
                    }
                case AusGuideType.Problem:
                    {
                        this.checkDriverPanel.Visible = false;
                        this.trustScreenPanel.Visible = false;
                        this.installSuccessPanel.Visible = false;
                        this.installFailedPanel.Visible = false;
                        this.problemPanel.Visible = true;
                        this.loadingPanel.Visible = false;
                        this.mirrorFailedPanel.Visible = false;
                        this.installDriverPanel.Visible = false;
                        break;
                    }
                case AusGuideType.InstallSuccess:
                    {
                        this.checkDriverPanel.Visible = false;
                        this.trustScreenPanel.Visible = false;
                        this.problemPanel.Visible = false;
                        this.loadingPanel.Visible = false;
                        this.installSuccessPanel.Visible = true;
                        this.installFailedPanel.Visible = false;
                        this.mirrorFailedPanel.Visible = false;
                        this.installDriverPanel.Visible = false;
                        break;
                    }
                case AusGuideType.InstallFailed:
                    {
                        this.checkDriverPanel.Visible = false;
                        this.trustScreenPanel.Visible = false;
                        this.problemPanel.Visible = false;
                        this.loadingPanel.Visible = false;
                        this.installSuccessPanel.Visible = false;
                        this.installFailedPanel.Visible = true;
                        this.mirrorFailedPanel.Visible = false;
                        this.installDriverPanel.Visible = false;
                        break;
                    }
                case AusGuideType.MirrorFailed:
                    {
                        this.checkDriverPanel.Visible = false;
                        this.trustScreenPanel.Visible = false;
                        this.problemPanel.Visible = false;
                        this.loadingPanel.Visible = false;
                        this.installSuccessPanel.Visible = false;
                        this.installFailedPanel.Visible = false;
                        this.mirrorFailedPanel.Visible = true;
                        this.installDriverPanel.Visible = false;
                        break;
                    }
                case AusGuideType.InstallDriver:
                    {
                        // Like CheckDriver, this marks later Loading entries as isSecond, but it
                        // leaves trustCount unchanged.
                        isSecond = true;
                        this.checkDriverPanel.Visible = false;
                        this.trustScreenPanel.Visible = false;
                        this.problemPanel.Visible = false;
                        this.loadingPanel.Visible = false;
                        this.installSuccessPanel.Visible = false;
                        this.installFailedPanel.Visible = false;
                        this.mirrorFailedPanel.Visible = false;
                        this.installDriverPanel.Visible = true;
                        break;
                    }
            }
        }


        private void LoadControlPanel()
        {
            this.checkDriverPanel.Visible = false;
            this.trustScreenPanel.Visible = false;
            this.problemPanel.Visible = false;
            this.loadingPanel.Visible = false;
            this.installSuccessPanel.Visible = false;
            this.installFailedPanel.Visible = false;
            this.mirrorFailedPanel.Visible = false;
            this.installDriverPanel.Visible = false;
        }

        /// <summary>
        /// A trust state of 1 proceeds to Loading. Any other value goes to the InstallSuccess page,
        /// whose handler checks again.
        /// </summary>
        private void trustScreenPanel_TrustNextStepEventHandle(object sender, EventArgs e)
        {
            if (AusLib.AusLib.getDevTrustState() == 1)
            {
                AusBaseGuideType = AusGuideType.Loading;
            }
            else
            {
                AusBaseGuideType = AusGuideType.InstallSuccess;
            }
        }

        /// <summary>
        /// The limit is checked before the state. Starting from 0, three untrusted clicks raise
        /// trustCount to 3 while bouncing to TrustScreen; the fourth click goes to MirrorFailed and
        /// resets the count, even if the device has since become trusted.
        /// </summary>
        private void installSuccessPanel_InstallSuccessEventHandle(object sender, EventArgs e)
        {
            if (trustCount >= 3)
            {
                trustCount = 0;
                AusBaseGuideType = AusGuideType.MirrorFailed;
                return;
            }
            if (AusLib.AusLib.getDevTrustState() == 1)
            {
                AusBaseGuideType = AusGuideType.Loading;
            }
            else
            {
                trustCount++;
                AusBaseGuideType = AusGuideType.TrustScreen;
            }
        }

        /// <summary>
        /// A timeout counts only while the owner form shows this panel and Loading is still
        /// current; a late timeout after the user moved on is ignored.
        /// </summary>
        private void loadingPanel_TimeOutHandle(object sender, EventArgs e)
        {
            if (OwnerContentForm.ShowingPanelIndex == MirrorContentForm.PanelIndex.AusBasePanel && this.AusBaseGuideType == AusGuideType.Loading)
                this.AusBaseGuideType = AusGuideType.MirrorFailed;
        }

        private void problemPanel_CloseContinueEventHandle(object sender, EventArgs e)
        {
            this.AusBaseGuideType = AusGuideType.Loading;
        }

        private void mirrorFailedPanel_MirrorFailedHandle(object sender, EventArgs e)
        {
            BehaviorData.AddCount("expose_failPage_restart", 1);
            AppMainForm.Instance.RestartProgram();
        }

        /// <summary>
        /// Raised by the install page once its progress bar reaches 100.
        /// </summary>
        private void installDriverPanel_InstallHandle(object sender, EventArgs e)
        {
            AusBaseGuideType = AusGuideType.Loading;
        }

        private void installDriverPanel_InstallFailedHandle(object sender, EventArgs e)
        {
            AusBaseGuideType = AusGuideType.InstallFailed;
        }

        /// <summary>
        /// The installer runs on a separate thread while the timer polls getDriverState; the timer
        /// alone decides the result page.
        /// </summary>
        private void checkDriverPanel_InstallDriverEventHendle(object sender, EventArgs e)
        {
            Thread t = new Thread(new ThreadStart(InstallDriver));
            t.Start();
            timeTickCount = 0;
            installTimer = new System.Windows.Forms.Timer();
            installTimer.Interval = 500;
            installTimer.Tick += new EventHandler(InstallTimer_Tick);
            installTimer.Start();
        }

        /// <summary>
        /// The first poll comes at tick 6 (3 s), then one every tick. State 1 shows InstallSuccess
        /// at once; otherwise tick 41 (about 20.5 s) ends in InstallFailed. Both outcomes stop the
        /// check page's rotating image.
        /// </summary>
        private void InstallTimer_Tick(object sender, EventArgs e)
        {
            ++timeTickCount;
            if (timeTickCount >= 6)
            {
                int devDriverState = AusLib.AusLib.getDriverState();
                if (devDriverState == 1)
                {
                    installTimer.Stop();
                    timeTickCount = 0;
                    checkDriverPanel.StopRotateImage();
                    AusBaseGuideType = AusGuideType.InstallSuccess;
                }
                else
                {
                    if (timeTickCount > 40)
                    {
                        installTimer.Stop();
                        timeTickCount = 0;
                        checkDriverPanel.StopRotateImage();
                        AusBaseGuideType = AusGuideType.InstallFailed;
                    }
                }
            }
        }

        /// <summary>
        /// Retry from the failure page. The old timer is stopped and disposed so its ticks stop
        /// advancing the shared timeTickCount.
        /// </summary>
        private void installFailedPanel_AgainInstallEventHandle(object sender, EventArgs e)
        {
            if (installTimer != null)
            {
                installTimer.Stop();
                installTimer.Dispose();
                // The stopped attempt's last tick is what re-enabled the check page.
                checkDriverPanel.StopRotateImage();
            }
            Thread t = new Thread(new ThreadStart(InstallDriver));
            t.Start();
            timeTickCount = 0;
            installTimer = new System.Windows.Forms.Timer();
            installTimer.Interval = 500;
            installTimer.Tick += new EventHandler(AinstallTimer_Tick);
            installTimer.Start();
        }

        /// <summary>
        /// Same timing as InstallTimer_Tick, but it stops the failure page's rotating image because
        /// this attempt started from that page.
        /// </summary>
        private void AinstallTimer_Tick(object sender, EventArgs e)
        {
            ++timeTickCount;
            if (timeTickCount >= 6)
            {
                int devDriverState = AusLib.AusLib.getDriverState();
                if (devDriverState == 1)
                {
                    installTimer.Stop();
                    timeTickCount = 0;
                    installFailedPanel.StopRotateImage();
                    AusBaseGuideType = AusGuideType.InstallSuccess;
                }
                else
                {
                    if (timeTickCount > 40)
                    {
                        installTimer.Stop();
                        timeTickCount = 0;
                        installFailedPanel.StopRotateImage();
                        AusBaseGuideType = AusGuideType.InstallFailed;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a worker thread, so WaitForExit blocks only that thread. With UseShellExecute,
        /// the "runas" verb asks Windows to start the installer elevated.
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
                    process.WaitForExit();
                }
            }
            catch (Exception e)
            {
                // A launch exception, such as a declined elevation prompt, switches to
                // InstallFailed and logs the message.
                AusBaseGuideType = AusGuideType.InstallFailed;
                log.ErrorFormat("Error in Installing driver,{0}", e.Message);
            }
        }
        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        #region 组件

        private CheckDriverPanel checkDriverPanel;
        private LoadingPanel loadingPanel;
        private ProblemPanel problemPanel;
        private TrustScreenPanel trustScreenPanel;
        private InstallFailedPanel installFailedPanel;
        private InstallSuccessPanel installSuccessPanel;
        private MirrorFailedPanel mirrorFailedPanel;
        private InstallDriverPanel installDriverPanel;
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
        /// Creates the eight pages, docks each to fill the panel and wires their events to the
        /// handlers above. Setting each child index to 0 in turn leaves installDriverPanel
        /// frontmost, but OnAusGuideTypeChanged decides which page is seen.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkDriverPanel = new Zenvitor.ZenbeVex.Controls.CheckDriverPanel();
            this.loadingPanel = new Zenvitor.ZenbeVex.Controls.LoadingPanel();
            this.problemPanel = new Zenvitor.ZenbeVex.Controls.ProblemPanel();
            this.trustScreenPanel = new TrustScreenPanel();
            this.installFailedPanel = new InstallFailedPanel();
            this.installSuccessPanel = new InstallSuccessPanel();
            this.mirrorFailedPanel = new MirrorFailedPanel();
            this.installDriverPanel = new InstallDriverPanel();
            this.SuspendLayout();
            // 
            // checkDriverPanel
            // 
            this.checkDriverPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkDriverPanel.Location = new System.Drawing.Point(0, 0);
            this.checkDriverPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.checkDriverPanel.Name = "checkDriverPanel";
            this.checkDriverPanel.Size = new System.Drawing.Size(450, 620);
            this.checkDriverPanel.TabIndex = 1;
            this.checkDriverPanel.Visible = false;
            this.checkDriverPanel.WifiConnectEventHandle += new System.EventHandler(this.checkDriverPanel_WifiConnectEventHandle);
            this.checkDriverPanel.InstallDriverEventHandle += new System.EventHandler(this.checkDriverPanel_InstallDriverEventHendle);
            // 
            // loadingPanel
            // 
            this.loadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingPanel.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold);
            this.loadingPanel.Location = new System.Drawing.Point(0, 0);
            this.loadingPanel.Margin = new System.Windows.Forms.Padding(4);
            this.loadingPanel.Name = "loadingPanel";
            this.loadingPanel.Size = new System.Drawing.Size(450, 620);
            this.loadingPanel.TabIndex = 4;
            this.loadingPanel.Visible = false;
            this.loadingPanel.TimeOutHandle += new System.EventHandler(this.loadingPanel_TimeOutHandle);
            // 
            // problemPanel
            // 
            this.problemPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.problemPanel.Location = new System.Drawing.Point(0, 0);
            this.problemPanel.Margin = new System.Windows.Forms.Padding(2);
            this.problemPanel.Name = "problemPanel";
            this.problemPanel.Size = new System.Drawing.Size(450, 620);
            this.problemPanel.TabIndex = 5;
            this.problemPanel.Visible = false;
            this.problemPanel.CloseContinueEventHandle += new System.EventHandler(this.problemPanel_CloseContinueEventHandle);
            // 
            // trustScreenPanel
            // 
            this.trustScreenPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trustScreenPanel.Location = new System.Drawing.Point(0, 0);
            this.trustScreenPanel.Margin = new System.Windows.Forms.Padding(2);
            this.trustScreenPanel.Name = "trustScreenPanel";
            this.trustScreenPanel.Size = new System.Drawing.Size(450, 620);
            this.trustScreenPanel.TabIndex = 6;
            this.trustScreenPanel.Visible = false;
            this.trustScreenPanel.TrustNextStepEventHandle += new System.EventHandler(this.trustScreenPanel_TrustNextStepEventHandle);
            // 
            // installFailedPanel
            // 
            this.installFailedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.installFailedPanel.Font = new System.Drawing.Font("Arial", 10.5F);
            this.installFailedPanel.Location = new System.Drawing.Point(0, 0);
            this.installFailedPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.installFailedPanel.Name = "installFailedPanel";
            this.installFailedPanel.Size = new System.Drawing.Size(450, 620);
            this.installFailedPanel.TabIndex = 7;
            this.installFailedPanel.Visible = false;
            this.installFailedPanel.WifiConnectEventHandle += new System.EventHandler(this.installFailedPanel_WifiConnectEventHandle);
            this.installFailedPanel.AgainInstallEventHandle += new System.EventHandler(this.installFailedPanel_AgainInstallEventHandle);
            // 
            // installSuccessPanel
            // 
            this.installSuccessPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.installSuccessPanel.Font = new System.Drawing.Font("Arial", 10.5F);
            this.installSuccessPanel.Location = new System.Drawing.Point(0, 0);
            this.installSuccessPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.installSuccessPanel.Name = "installSuccessPanel";
            this.installSuccessPanel.Size = new System.Drawing.Size(450, 620);
            this.installSuccessPanel.TabIndex = 8;
            this.installSuccessPanel.Visible = false;
            this.installSuccessPanel.WifiConnectEventHandle += new System.EventHandler(this.installSuccessPanel_WifiConnectEventHandle);
            this.installSuccessPanel.InstallSuccessEventHandle += new System.EventHandler(this.installSuccessPanel_InstallSuccessEventHandle);
            // 
            // mirrorFailedPanel
            // 
            this.mirrorFailedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mirrorFailedPanel.Location = new System.Drawing.Point(0, 0);
            this.mirrorFailedPanel.Margin = new System.Windows.Forms.Padding(2);
            this.mirrorFailedPanel.Name = "mirrorFailedPanel";
            this.mirrorFailedPanel.Size = new System.Drawing.Size(450, 620);
            this.mirrorFailedPanel.TabIndex = 9;
            this.mirrorFailedPanel.Visible = false;
            this.mirrorFailedPanel.MirrorFailedHandle += new System.EventHandler(this.mirrorFailedPanel_MirrorFailedHandle);
            // 
            // installDriverPanel
            // 
            this.installDriverPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.installDriverPanel.Location = new System.Drawing.Point(0, 0);
            this.installDriverPanel.Margin = new System.Windows.Forms.Padding(2);
            this.installDriverPanel.Name = "installDriverPanel";
            this.installDriverPanel.Progress = 0;
            this.installDriverPanel.Size = new System.Drawing.Size(450, 620);
            this.installDriverPanel.TabIndex = 10;
            this.installDriverPanel.InstallDriverHandle += new System.EventHandler(this.installDriverPanel_InstallHandle);
            this.installDriverPanel.InstallDriverFailedHandle += new System.EventHandler(this.installDriverPanel_InstallFailedHandle);
            // 
            // AusBasePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.installDriverPanel);
            this.Controls.Add(this.mirrorFailedPanel);
            this.Controls.Add(this.installSuccessPanel);
            this.Controls.Add(this.installFailedPanel);
            this.Controls.Add(this.trustScreenPanel);
            this.Controls.Add(this.problemPanel);
            this.Controls.Add(this.loadingPanel);
            this.Controls.Add(this.checkDriverPanel);
            this.Name = "AusBasePanel";
            this.Size = new System.Drawing.Size(450, 620);
            this.Controls.SetChildIndex(this.checkDriverPanel, 0);
            this.Controls.SetChildIndex(this.loadingPanel, 0);
            this.Controls.SetChildIndex(this.problemPanel, 0);
            this.Controls.SetChildIndex(this.trustScreenPanel, 0);
            this.Controls.SetChildIndex(this.installFailedPanel, 0);
            this.Controls.SetChildIndex(this.installSuccessPanel, 0);
            this.Controls.SetChildIndex(this.mirrorFailedPanel, 0);
            this.Controls.SetChildIndex(this.installDriverPanel, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
