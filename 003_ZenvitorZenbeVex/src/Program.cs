/*
 * Starts the desktop application and tears it down again. Main logs the environment, loads
 * settings and starts background work, then either handles a one-shot command-line action and
 * returns, or makes sure only one instance runs. It then installs exception logging, checks the
 * launch authorization and initializes the shared common and native components from helper
 * builders that read the main form, settings and URLs. After wiring account and language events it
 * runs the main form's message loop. When the loop ends it releases the instance mutex and the
 * recorder, saves settings and the VIP flag, flushes usage data, disposes the shared components
 * and may relaunch the executable.
 */
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.CommUtilities;
using Zenvitor.CommUtilities.Native;
using Zenvitor.CommUtilities.Native.Passport;
using Zenvitor.CommUtilities.Native.Unlimited;
using log4net;
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommAppInfo = Zenvitor.CommUtilities.CommAppInfo;
using CommWindowInfo = Zenvitor.CommUtilities.CommWindowInfo;

namespace Zenvitor.ZenbeVex
{
    static class Program
    {
        private static ILog log;
        public static bool Exiting { get; set; }
        /// <summary>
        /// Captured when the class's static fields are initialized, which happens before Main does
        /// any work.
        /// </summary>
        public static DateTime StartTime { get; } = DateTime.Now;

        /// <summary>
        /// Set by ParseCommandLines when any argument contains the substring autoStart.
        /// </summary>
        public static bool StartedWithWindows { get; private set; }

        public static bool StartedByUnlimited { get; private set; }

        /// <summary>
        /// Read only at the very end of Main by CheckForRestart, so setting it while the app runs
        /// requests a relaunch after a normal exit.
        /// </summary>
        public static bool NeedRestart { get; set; }

        [STAThread]
        static void Main()
        {
            // Set before the logger or any other component is created, so everything created later
            // in the process sees this variable.
            Environment.SetEnvironmentVariable("MirrorAppDataPath", CommUtilities.Config.UserAppDataPath);
            log = LogManager.GetLogger("MainLog");
            log.Info("App starting...");

            LogEnvironmentInfo(log);

            AppSettings.Load();
            log.Info("App starting, type: " + AppSettings.AppType);

            SystemOperation.SetFloatingPointUnit();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            NetworkHelper.SetNetworkAvailable();

            // Both tasks run on thread-pool threads, which do not keep the process alive, so when
            // a command-line action makes Main return early the delayed 30-second task normally
            // never reaches ActiveServer.
            Task.Factory.StartNew(() =>
            {
                NetInfoPanel.InitNetInfo();
            });
            Task task = new Task(() =>
            {
                Thread.Sleep(30000);
                ActiveServer.RunActiveExeAsync();
            });
            task.Start();

            // A true result means a one-shot action such as starting the service or installing the
            // driver was handled, and the process ends without showing any UI.
            if (ParseCommandLines())
            {
                return;
            }
            // Ends the process with exit code 1 if another instance already holds the mutex, so
            // none of the initialization below runs twice.
            CheckProgramUnique();
            // WinForms accepts this mode only before any window exists, so it must come before
            // AppMainForm.Instance is first touched by the helper builders below.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(TaskScheduler_UnobservedTaskException);

            // Runs before the common info is built because it may overwrite AppSettings.Language,
            // which GetCommAppInfo reads.
            UnlimitedAuthorizeCheck();
            CommProduct.IsAdsVersion = CommAppInfo.IsAdsType(AppSettings.AppType);
            // CommInfo must be initialized before CommNative, because GetCommAppNativeInfo reads
            // CommInfo.AppInfo.GUID.
            CommInfo.Init(GetCommWindowInfo(), GetCommAppInfo(), GetCommUrlInfo());
            // Any of the native info builders can return null if building throws, and that null is
            // passed straight into Init.
            CommNative.Init(GetCommAppNativeInfo(), GetCommProductNativeInfo(), GetCommWindowNativeInfo(), null);
            Passport.UIInit(AppMainForm.Instance.Handle, false);

            Account.Initialize();
            // Keeps the stored VIP flag in step with every account status change. It is also
            // written once right away and again on exit.
            Account.RegisterStatusMightChanged += (object o, EventArgs e) =>
            {
                SaveIsVip();
            };

            SaveIsVip();

            Task.Factory.StartNew(() =>
            {
                Account.InitCloudScreenCode();
            });

            LanguageHelper.Initilize();
            LanguageHelper.LanguageChanged += () =>
            {
                CommInfo.AppInfo.Language = AppSettings.Language;
                // The language is first set on the current AppInfo, then the object is replaced by
                // a fresh one built from the same settings, and the URL info and native product
                // info are rebuilt as well.
                CommInfo.AppInfo = GetCommAppInfo();
                CommInfo.UrlInfo = GetCommUrlInfo();
                CommNative.UpdateProductInfo(GetCommProductNativeInfo(), App.Name, "");
                CommNative.UpdateLanguage(AppSettings.Language);
            };

            BonjourServiceMonitor.Start();
            // An exception escaping the message loop is logged, shown to the user and counted, and
            // shutdown still continues below.
            try
            {
                Application.Run(AppMainForm.Instance);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error running: {0}.", ex.ToString());
                MessageBox.Show("Runtime error: " + ex.Message, "ZenbeVex");
                BehaviorData.AddCount("program_error", 1);
            }

            // Released before CheckForRestart launches the new process, so the new instance can
            // create the mutex instead of exiting in CheckProgramUnique.
            SingleInstance.ReleaseMutex();
            RecordEnv.UninitRecorder();

            AppSettings.Save();
            SaveIsVip();
            // When non-real-time usage data was submitted, waits 3 seconds before the shared
            // components are disposed.
            if (BehaviorData.SubmitNonRealTimeData())
            {
                Thread.Sleep(3000);
            }

            CommInfo.Dispose();
            CommNative.Dispose();

            log.InfoFormat("App exit, need restart: {0}.\n", NeedRestart.ToString());

            // Runs last, after all saving and disposal, so the relaunched instance starts from the
            // settings saved above.
            CheckForRestart();
        }

        public static void SaveIsVip()
        {
            // Writes "1" if either the account is active or a license is registered, and "0"
            // otherwise.
            AppSettings.SaveConfigIniItem("Extra", "IsVIP", Account.IsActived || RegisterMgr.IsLicenseRegistered ? "1" : "0");
        }

        private static void LogEnvironmentInfo(ILog log)
        {
            log.InfoFormat("System: {0} {1}, {2}.", Environment.OSVersion.ToString(), Environment.Is64BitOperatingSystem ? "64bit" : "32bit", System.Globalization.CultureInfo.InstalledUICulture.Name);
            log.InfoFormat("App: {0}, {1}.", App.ProductName, App.Version);
            log.InfoFormat("CommandLine: {0}.", Environment.CommandLine);
        }

        private static bool ParseCommandLines()
        {
            // Element 0 is the executable path, so it matches none of the switches.
            var commandLineArgs = Environment.GetCommandLineArgs();
            for (int i = 0; i < commandLineArgs.Length; i++)
            {
                // The first recognized switch ends the scan and returns true, so any arguments
                // after it are ignored.
                if (commandLineArgs[i] == "/startservice")
                {
                    string info;
                    ServiceHelper.StartService("Bonjour Service", out info);
                    return true;
                }
                else if (commandLineArgs[i] == "/installdriver")
                {
                    // Returns true even when no path follows /installdriver, so a bare switch
                    // still exits without running the app.
                    if (i + 1 < commandLineArgs.Length)
                    {
                        MirrorLib.InstallUsbDriverEx(commandLineArgs[i + 1]);
                    }
                    return true;
                }
                else if (!StartedWithWindows && commandLineArgs[i].Contains("autoStart"))
                {
                    // Example: "app.exe autoStart" only sets this flag and returns false, so
                    // normal startup continues.
                    StartedWithWindows = true;
                }
            }
            return false;
        }

        private static void CheckProgramUnique()
        {
            try
            {
                // CreateMutex returning false means another instance owns the mutex. The stored
                // main window handle of that instance is then asked to show itself.
                if (!SingleInstance.CreateMutex())
                {
                    // A stored handle of 0 means no window was recorded, so no message is sent and
                    // only a log line is written.
                    int i = AppSettings.GetMainWindowHandle();
                    if (i == 0 || !Zenvitor.WinAPI.Win32.SendArgs((IntPtr)i, "SHOW_MAIN_WINDOW"))
                    {
                        log.InfoFormat("Failed to notify main window, {0}.", i.ToString());
                    }

                    // Terminates the process immediately. Any exception thrown during the check is
                    // swallowed by the catch below, and startup continues as if this were the only
                    // instance.
                    Environment.Exit(1);
                }
            }
            catch { }
        }

        private static void CheckForRestart()
        {
            // No arguments are passed to the new process, so flags such as autoStart are not
            // carried over.
            if (!NeedRestart)
            {
                return;
            }

            Process.Start(new ProcessStartInfo()
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = Application.ExecutablePath
            });
        }

        /// <summary>
        /// windows应用程序未处理异常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            log.Error(e.Exception.ToString());
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            log.Error(e.ExceptionObject.ToString());
        }

        private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            log.ErrorFormat(e.Exception.ToString());
            // Marking the exception observed keeps the runtime from escalating it as unhandled, so
            // it ends up only in the log.
            e.SetObserved();
        }

        private static void UnlimitedAuthorizeCheck()
        {
            // Sets the Unlimited launch state that is read just below.
            NativeUnlimited.AuthorizeCheck(false, null);

            if (NativeUnlimited.LaunchedByUnlimited)
            {
                StartedByUnlimited = true;

                // A launch through Unlimited overrides the saved language with the authorized one
                // before any language-dependent info is built.
                AppSettings.Language = NativeUnlimited.AuthorizedAppLanguage;
                log.InfoFormat("Started by Unlimited, {0}, {1}.", AppSettings.Language, AppSettings.AppType);
            }
        }

        #region common helpers

        private static CommWindowInfo GetCommWindowInfo()
        {
            CommWindowInfo cwi = new CommWindowInfo();
            cwi.Handle = AppMainForm.Instance.Handle;
            cwi.Icon = ResMgr.Table.AppIcon;
            return cwi;
        }

        private static CommAppInfo GetCommAppInfo()
        {
            CommAppInfo cai = new CommAppInfo();
            cai.AppID = App.ProductID;
            cai.Version = App.Version;
            cai.Language = AppSettings.Language;
            cai.LicenseSaveLocation = enumLicenseLocation.Common;
            // A CommonType of 1 selects the Vip activation type, and every other value selects
            // Common.
            cai.ActivateType = AppSettings.CommonType == 1 ? enumAppActivateType.Vip : enumAppActivateType.Common;
            return cai;
        }

        private static CommUrlInfo GetCommUrlInfo()
        {
            CommUrlInfo cuif = new CommUrlInfo();
            cuif.Home = ProductInfo.HomeUrl;
            cuif.Order = Urls.Purchase;
            cuif.Renew = Urls.Purchase;
            cuif.Forum = Urls.Forum;
            cuif.Support = Urls.Support;
            return cuif;
        }

        private static Zenvitor.CommUtilities.Native.CommAppInfo GetCommAppNativeInfo()
        {
            Zenvitor.CommUtilities.Native.CommAppInfo ret;
            try
            {
                ret = new Zenvitor.CommUtilities.Native.CommAppInfo();
                ret.AppID = 113;
                ret.Name = CommProduct.GetProductIdentify(CommProduct.enumProductID.ZenbeVex);
                ret.LocalizedName = CommProduct.GetProductInfo(CommProduct.enumProductID.ZenbeVex, AppSettings.Language, "").Name;
                ret.AppType = AppSettings.AppType;
                // Keeps only the text before the first '(' and trims it, so "1.2.3 (Build 5)"
                // becomes "1.2.3", and a version without '(' is kept whole.
                ret.AppVersion = App.Version.Split('(')[0].Trim();
                ret.Language = AppSettings.Language;
                // Reads the GUID from CommInfo, so this builder works only after CommInfo.Init.
                ret.CommGuid = CommInfo.AppInfo.GUID;
                ret.UseMutilLogin = true;
            }
            catch
            {
                // Any failure while building yields null rather than a partly filled object.
                ret = null;
            }
            return ret;
        }

        private static CommProductInfo GetCommProductNativeInfo()
        {
            try
            {
                return new CommProductInfo()
                {
                    HomeUrl = ProductInfo.HomeUrl,
                    ProductUrl = Urls.HomePage,
                    ForumUrl = Urls.Forum,
                    SupportUrl = Urls.Support,
                    StoreUrl = Urls.Purchase
                };
            }
            catch (Exception)
            {
                // Returns null if reading any URL throws, and that null is passed on to
                // CommNative.Init.
                return null;
            }
        }

        private static Zenvitor.CommUtilities.Native.CommWindowInfo GetCommWindowNativeInfo()
        {
            try
            {
                return new Zenvitor.CommUtilities.Native.CommWindowInfo()
                {
                    Handle = AppMainForm.Instance.Handle,
                    Icon = ResMgr.Table.AppIcon,
                    Topmost = true
                };
            }
            catch
            {
                // Returns null if reading the form handle or the icon throws.
                return null;
            }
        }

        #endregion common helpers

        #region product

        /// <summary>
        /// 当前语言和版本类型对应的产品信息
        /// </summary>
        public static CommProduct.CommProductInfo ProductInfo => CommProduct.GetProductInfo(CommProduct.enumProductID.ZenbeVex, AppSettings.Language, AppSettings.AppType);

        #endregion product
    }
}
