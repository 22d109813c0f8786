/*
 * A modal dialog that reports why a service failed to start and, when the reason is
 * AppleServiceNotRunning, offers a button to start or install the "Bonjour Service" Windows
 * service. The static Show builds and shows the dialog; OnLoad fills in localized text and then
 * lays out the controls. The button path either starts the service directly when already elevated,
 * relaunches the application elevated, or runs a bundled installer. In the relaunch and install
 * paths, a monitor callback is registered so the dialog closes itself once the service reports
 * running; OnClosed removes that callback.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net;
using System.Diagnostics;
using Zenvitor.ZenbeVex.Controls;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// apple服务未开启的提示窗口，询问用户是手动安装或者点击开启服务按钮
    /// </summary>
    public class ServiceStartFailedForm : PopupForm
    {
        private ILog log = LogManager.GetLogger(typeof(ServiceStartFailedForm));

        /// <summary>
        /// Installer packages are looked up beside the executable, one per OS bitness;
        /// CheckBonjourInstallFile decides which one is used and whether it is used at all.
        /// </summary>
        private static readonly string innerBonjourInstallFilex86 = Path.Combine(Application.StartupPath, "Bonjour.msi");
        private static readonly string innerBonjourInstallFilex64 = Path.Combine(Application.StartupPath, "Bonjour64.msi");

        /// <summary>
        /// Only AppleServiceNotRunning gets reason text and an enabled start button; every other
        /// value shows an empty reason label and hides the button.
        /// </summary>
        public enum FailureReason
        {
            None,
            AppleServiceNotRunning,
            StartAirtunesServerFail,
            StartAirplayServerFail,
            StartMirrorServerFail
        }

        private ServiceStartFailedForm()
        {
            InitializeComponent();

            Reason = FailureReason.None;

            lblReason.Font = Fonts.Font18;
            lnkCheckSolution.Font = Fonts.Font14;

            // Width 228 is scaled for DPI and height 0 leaves height unbounded, so the auto-sized
            // labels wrap instead of widening the dialog.
            var size = new System.Drawing.Size(DpiHelper.GetScaledValue(228, ScaleXY.X), 0);
            lnkCheckSolution.MaximumSize = size;
            lblReason.MaximumSize = size;

            btnStartService.MinimumSize = new System.Drawing.Size(DpiHelper.GetScaledValue(100, ScaleXY.X), 0);
        }

        private ServiceStartFailedForm(FailureReason reason) : this()
        {
            Reason = reason;
            // The button is both disabled and hidden, so UpdateLayout still sizes the dialog
            // around its width even when it is not shown.
            btnStartService.Enabled = btnStartService.Visible = (Reason == FailureReason.AppleServiceNotRunning);
        }

        #region

        public static void Show(Form callerForm, FailureReason reason)
        {
            using (ServiceStartFailedForm form = new ServiceStartFailedForm(reason))
            {
                // The designer default is CenterParent; it falls back to CenterScreen when there
                // is no visible, non-minimized owner to center on.
                if (callerForm == null || !callerForm.Visible || callerForm.WindowState == FormWindowState.Minimized)
                {
                    form.StartPosition = FormStartPosition.CenterScreen;
                }
                form.ShowDialog(callerForm);
            }
        }

        /// <summary>
        /// 失败原因
        /// </summary>
        public FailureReason Reason { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!DesignMode)
            {
                // Skipped in the designer so design-time rendering does not query the localization
                // or layout helpers.
                OnLanguageChanged();
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Removal runs on every close, including when no callback was ever added by
            // TryStartBonjourService.
            BonjourServiceMonitor.RemoveBonjourServiceRunningObersver(OnBonjourServiceRunningChanged);
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 点击官方帮助页链接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lnkCheckSolution_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.FixAirPlayProblems);
        }

        /// <summary>
        /// 启动服务按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStartService_RegionClick(object sender, EventArgs e)
        {
            // If the service is already running, the user is told so and the dialog closes without
            // starting anything.
            if (ServiceHelper.ServiceIsRunning("Bonjour Service"))
            {
                MessageBoxForm.Show(this, LangEx.Get("ServiceRunning").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            else
            {
                TryStartBonjourService();
            }
        }

        /// <summary>
        /// 启动Bonjour服务
        /// </summary>
        private void TryStartBonjourService()
        {
            if (!ServiceHelper.HasService("Bonjour Service"))//无服务
            {
                var result = MessageBoxForm.Show(this, LangEx.Get("InstallServiceTip").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                {
                    // The callback is added before installing, so a running notification during or
                    // after the installer closes the dialog.
                    BonjourServiceMonitor.AddBonjourServiceRunningObersver(OnBonjourServiceRunningChanged);

                    InstallBonjourService();
                }
            }
            else//有服务，在未启动状态
            {
                if (!ServiceHelper.IsAdministratorRun())
                {
                    // The elevated copy is a separate process, so this dialog only learns of
                    // success through the monitor callback.
                    BonjourServiceMonitor.AddBonjourServiceRunningObersver(OnBonjourServiceRunningChanged);

                    RunAsAdministratorToStartService();
                }
                else
                {
                    string exMsg;
                    // Already elevated, so the service is started in-process; on failure the
                    // dialog stays open and exMsg is not shown.
                    if (ServiceHelper.StartService("Bonjour Service", out exMsg))
                    {
                        MessageBoxForm.Show(this, LangEx.Get("ServiceRunning").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        DoClose();
                    }
                    else
                    {
                        MessageBoxForm.Show(this, LangEx.Get("FailedToStartService").Replace("[#svr#]", "Bonjour"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// 安装Bonjour
        /// </summary>
        private void InstallBonjourService()
        {
            bool isSuccess = false;
            // The bundled installer is only run when the file exists and its hash matches;
            // otherwise the manual install dialog is shown instead.
            if (CheckBonjourInstallFile())
            {
                Process runProcess = new Process();
                runProcess.StartInfo.FileName = Environment.Is64BitOperatingSystem ? innerBonjourInstallFilex64 : innerBonjourInstallFilex86;

                try
                {
                    runProcess.Start();
                    // Blocks the UI thread until the installer process exits; the exit code is not
                    // read, so isSuccess only means the process started and ended.
                    runProcess.WaitForExit();

                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    log.ErrorFormat("Error in run bonjour install file, {0}, {1}.", runProcess.StartInfo.FileName, ex.Message);

                    isSuccess = false;
                }
                finally
                {
                    runProcess.Dispose();
                }
            }

            if (!isSuccess)
            {
                using (BonjourInstallForm form = new BonjourInstallForm())
                {
                    form.ShowDialog(this);
                }
            }

            // The service state is checked again after either install path, so the dialog closes
            // only if the service actually ended up running.
            if (ServiceHelper.ServiceIsRunning("Bonjour Service"))
            {
                DoClose();
            }
        }

        private bool CheckBonjourInstallFile()
        {
            if (Environment.Is64BitOperatingSystem)
            {
                // The string == comparison is ordinal and case-sensitive, so the hash text from
                // GetFileMD5 must match this literal exactly.
                return File.Exists(innerBonjourInstallFilex64) && FileManager.GetFileMD5(innerBonjourInstallFilex64, true) == "60788B90DFF35B2EE68BFA967D7137AA";
            }
            else
            {
                return File.Exists(innerBonjourInstallFilex86) && FileManager.GetFileMD5(innerBonjourInstallFilex86, true) == "3F430C47598ECD5330EA952216A0AB16";
            }
        }

        private void RunAsAdministratorToStartService()
        {
            var startInfo = new ProcessStartInfo();
            // The "runas" verb is honored only through the shell, which is why UseShellExecute is
            // set; it brings up the elevation prompt.
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = System.Environment.CurrentDirectory;
            startInfo.FileName = Application.ExecutablePath;
            startInfo.Verb = "runas";
            startInfo.Arguments = "/startservice";
            try
            {
                // A declined elevation prompt makes Process.Start throw, which is caught and
                // logged; the started process is not waited on, and Start can return null.
                Process.Start(startInfo)?.Dispose();
            }
            catch (Exception ex)
            {
                log.Error("RunAsAdministratorToStartService error: " + ex.Message);
            }
        }

        private void OnBonjourServiceRunningChanged(object sender, EventArgs args)
        {
            // Notifications that report the service as not running are ignored, so only a
            // transition to running closes the dialog.
            if (BonjourServiceMonitor.BonjourServiceRunning)
            {
                // The close is wrapped in SafeInvokeCallback because the monitor may raise this
                // callback away from the form's thread.
                this.SafeInvokeCallback(() =>
                {
                    DoClose();
                });
            }
        }

        /// <summary>
        /// 返回失败原因显示文本
        /// </summary>
        /// <returns></returns>
        private string GetReasonText()
        {
            switch (Reason)
            {
                case FailureReason.AppleServiceNotRunning:
                {
                    return LangEx.Get("ServiceNotRunning").Replace("[#svr#]", "Bonjour");
                }
                default:
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 更新版式
        /// </summary>
        private void UpdateLayout()
        {
            SuspendLayout();

            // The button is resized for its current text first, since the dialog width below is
            // derived from the button width.
            btnStartService.UpdateWidth(0);

            // Example at 96 DPI with a 100-pixel button: Width = 100 + 200 = 300, halfWidth = 150,
            // button Left = 150 - 50 = 100. Width is the outer form width, so centering includes
            // the borders.
            Width = btnStartService.Width + DpiHelper.GetScaledValue(200, ScaleXY.X);

            int halfWidth = Width / 2;
            lblReason.Left = halfWidth - lblReason.Width / 2;
            // The button is placed 28 scaled pixels below the label's bottom, so a wrapped, taller
            // reason label pushes the button down.
            btnStartService.Location = new System.Drawing.Point(halfWidth - btnStartService.Width / 2, lblReason.Bottom + DpiHelper.GetScaledValue(28, ScaleXY.Y));
            lnkCheckSolution.Left = halfWidth - lnkCheckSolution.Width / 2;

            ResumeLayout();
        }

        #region localization

        private void OnLanguageChanged()
        {
            Text = App.Name;

            lblReason.Text = GetReasonText();
            btnStartService.TextStr = LangEx.Get("StartService");
            lnkCheckSolution.Text = LangEx.Get("CheckSolution");

            // Layout runs after the text is set because the auto-sized label and button widths
            // depend on the localized strings.
            UpdateLayout();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer positions here are provisional; UpdateLayout replaces the horizontal positions
        /// and the form width at load.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblReason = new System.Windows.Forms.Label();
            this.lnkCheckSolution = new System.Windows.Forms.LinkLabel();
            this.btnStartService = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.SuspendLayout();
            // 
            // lblReason
            // 
            this.lblReason.AutoSize = true;
            this.lblReason.Location = new System.Drawing.Point(62, 28);
            this.lblReason.Name = "lblReason";
            this.lblReason.Size = new System.Drawing.Size(146, 13);
            this.lblReason.TabIndex = 0;
            this.lblReason.Text = "Bonjour service is not running";
            this.lblReason.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lnkCheckSolution
            // 
            this.lnkCheckSolution.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkCheckSolution.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.lnkCheckSolution.AutoSize = true;
            this.lnkCheckSolution.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkCheckSolution.Location = new System.Drawing.Point(110, 150);
            this.lnkCheckSolution.MaximumSize = new System.Drawing.Size(250, 0);
            this.lnkCheckSolution.Name = "lnkCheckSolution";
            this.lnkCheckSolution.Size = new System.Drawing.Size(75, 13);
            this.lnkCheckSolution.TabIndex = 6;
            this.lnkCheckSolution.TabStop = true;
            this.lnkCheckSolution.Text = "More solutions";
            this.lnkCheckSolution.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkCheckSolution.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lnkCheckSolution.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCheckSolution_LinkClicked);
            // 
            // btnStartService
            // 
            this.btnStartService.AutoSize = true;
            this.btnStartService.AutoWidth = false;
            this.btnStartService.BackColor = System.Drawing.Color.Transparent;
            this.btnStartService.DownImage = null;
            this.btnStartService.HoverImage = null;
            this.btnStartService.HPadding = 30;
            this.btnStartService.ImageSize = new System.Drawing.Size(0, 0);
            this.btnStartService.Location = new System.Drawing.Point(87, 72);
            this.btnStartService.Name = "btnStartService";
            this.btnStartService.NormalImage = null;
            this.btnStartService.Size = new System.Drawing.Size(100, 32);
            this.btnStartService.TabIndex = 7;
            this.btnStartService.TextStr = "Start service";
            this.btnStartService.RegionClick += new System.EventHandler(this.btnStartService_RegionClick);
            // 
            // ServiceStartFailedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(268, 184);
            this.Controls.Add(this.btnStartService);
            this.Controls.Add(this.lnkCheckSolution);
            this.Controls.Add(this.lblReason);
            this.Name = "ServiceStartFailedForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region 控件声明

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblReason;
        private System.Windows.Forms.LinkLabel lnkCheckSolution;
        private RoundButton btnStartService;

        #endregion
    }
}
