/*
 * Starts and stops a Wi-Fi hotspot and publishes its state through WiFiState, whose setter raises
 * HotspotStateChanged only when the value changes. When the process runs as administrator, it
 * calls Programd directly under startStopMutex. Otherwise it sends a command to a helper program
 * over TCP on localhost. If that fails, it launches the helper executable with an elevation
 * prompt. Helper results arrive later as JSON in OnOtherProcessResult, which sets the hotspot
 * name, password and state. Start and stop may run on background tasks, so state events can fire
 * on pool threads.
 */
using AQWiFi;
using log4net;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public static class WiFiHotspotHelper
    {
        static ILog log = LogManager.GetLogger(typeof(WiFiHotspotHelper));

        /// <summary>
        /// Set when the helper's JSON reports a nonzero WinHandle.
        /// </summary>
        static int helperWinHandle = 0;
        /// <summary>
        /// Helper listen port; 0 means no known helper, which makes RunSocketWiFiHotspot return
        /// false at once. It is read from ConfigWiFi.ini at startup and replaced when the helper
        /// reports a ListenPort.
        /// </summary>
        static int helperTcpPort = 0;
        static readonly object startStopMutex = new object();

        static WiFiHotspotState wifiState = WiFiHotspotState.Stopped;

        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public static event Action HotspotStateChanged = () => { };

        public static WiFiHotspotState WiFiState
        {
            get { return wifiState; }
            set
            {
                if (wifiState != value)
                {
                    wifiState = value;
                    HotspotStateChanged();
                }
            }
        }

        public static bool IsHotspotSupported
        {
            get
            {
                return Programd.IsSupported();
            }
        }

        public static bool IsHotspotStarted
        {
            get
            {
                return WiFiState == WiFiHotspotState.Running;
            }
        }

        public static string HotspotName { get; private set; }

        public static string HotspotPassword { get; private set; }

        public static string LastError
        {
            get
            {
                return Programd.GetWifiLog() ?? "null";
            }
        }

        static WiFiHotspotHelper()
        {
            Ini optIni = new Ini
            {
                IniFilePath = Path.Combine(AppSettings.UserAppDataPath, "ConfigWiFi.ini")
            };

            // A missing key leaves the port at the default 0.
            helperTcpPort = optIni.Get("Main", "ListenPort", 0);
        }

        /// <summary>
        /// Notifies listeners again without changing the state. The elevated helper's Exited
        /// handler calls this.
        /// </summary>
        public static void RaiseStateChanged()
        {
            HotspotStateChanged();
        }

        /// <summary>
        /// 开启wifi热点
        /// </summary>
        public static void StartHotspot(bool asyc = true)
        {
            if (IsHotspotSupported == false)
            {
                log.ErrorFormat("Error for start hotspot, not supported.");
                return;
            }

            // The state becomes Starting before any work begins. With asyc false, the whole start
            // runs on the caller's thread.
            WiFiState = WiFiHotspotState.Starting;

			if (asyc == false)
			{
				InterStartWifi2();
				return;
			}

            Task.Factory.StartNew(() =>
            {
                InterStartWifi2();
            });
        }

        public static void SetHotspotStarted(string name, string password)
        {
            HotspotName = name;
            HotspotPassword = password;

            WiFiState = WiFiHotspotState.Running;
        }

        /// <summary>
        /// 关闭wifi热点
        /// </summary>
        public static void StopHotspot(bool terminate, bool tryuac, bool asyc)
        {
            if (IsHotspotSupported == false)
            {
                return;
            }

            // Without terminate, a stop only proceeds from Running. Terminate forces it from any
            // state.
            if (terminate == false && WiFiState != WiFiHotspotState.Running)
            {
                return;
            }

            WiFiState = WiFiHotspotState.Stopping;

            if (!asyc)
            {
                InterStopHotspot(terminate, tryuac);
                return;
            }

            Task.Factory.StartNew(() =>
            {
                InterStopHotspot(terminate, tryuac);
            });
        }

        public static void SetHotspotStopped()
        {
            WiFiState = WiFiHotspotState.Stopped;

            HotspotName = "";
            HotspotPassword = "";
        }

        internal static void OnOtherProcessResult(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            log.InfoFormat("Other result: {0}", str);

            try
            {
                // Fields are checked in this order. A non-empty wifiName and passWord mean
                // Running. Otherwise Stopped equal to 1 stops the hotspot. Otherwise a non-empty
                // Error means Errored. Otherwise a nonzero WinHandle is stored, and a nonzero
                // ListenPort is stored only when that handle is absent. For example, {"Stopped":1}
                // stops, while {"WinHandle":5,"ListenPort":9000} stores only the handle.
                var mess = JsonConvert.DeserializeObject(str);

                string strName = JsonHelper.GetJsonItemStrValue(mess as Newtonsoft.Json.Linq.JToken, "wifiName");

                string strPwd = JsonHelper.GetJsonItemStrValue(mess as Newtonsoft.Json.Linq.JToken, "passWord");

                if (string.IsNullOrEmpty(strName) == false && string.IsNullOrEmpty(strPwd) == false)
                {
                    SetHotspotStarted(strName, strPwd);
                }
                else
                {
                    int stopped = JsonHelper.GetJsonItemIntValue(mess as Newtonsoft.Json.Linq.JToken, "Stopped");
                    if (stopped == 1)
                    {
                        SetHotspotStopped();
                    }
                    else
                    {
                        string err = JsonHelper.GetJsonItemStrValue(mess as Newtonsoft.Json.Linq.JToken, "Error");

                        if (string.IsNullOrEmpty(err) == false)
                        {
                            WiFiState = WiFiHotspotState.Errored;

                            log.InfoFormat("Error from other: {0}.", err);
                        }
                        else
                        {
                            // These locals shadow the static fields, which is why the assignments
                            // below are class-qualified.
                            int helperWinHandle = JsonHelper.GetJsonItemIntValue(mess as Newtonsoft.Json.Linq.JToken, "WinHandle");
                            if (helperWinHandle != 0)
                            {
                                WiFiHotspotHelper.helperWinHandle = helperWinHandle;

                                log.InfoFormat("Get helper win handle: {0}.", helperWinHandle);

                                return;
                            }

                            int helperTcpPort = JsonHelper.GetJsonItemIntValue(mess as Newtonsoft.Json.Linq.JToken, "ListenPort");
                            if (helperTcpPort != 0)
                            {
                                WiFiHotspotHelper.helperTcpPort = helperTcpPort;

                                log.InfoFormat("Get helper tcp port: {0}.", helperTcpPort);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                log.ErrorFormat("Failed to parse other result: {0}.", ex.Message);
            }
        }

        static void InterStartWifi2()
        {
            // An elevated process controls the hotspot in-process. The mutex keeps a start and a
            // stop from overlapping.
            if (ServiceHelper.IsAdministratorRun())
            {
                lock (startStopMutex)
                {
                    InterStartWifi();
                }

                return;
            }

            // Operation codes used by both helper paths: 1 is start, 2 is stop, 3 is end
            // (terminate).
            if (RunSocketWiFiHotspot(1) == false)
            {
                RunAsAdministratorWiFiHotspot(1);
            }
        }

        static void InterStopHotspot(bool terminate, bool tryuac)
        {
            if (ServiceHelper.IsAdministratorRun())
            {
                lock (startStopMutex)
                {
                    if (Programd.StopWifi())
                    {
                        log.Info("WiFi hotspot stopped.");
                        SetHotspotStopped();
                        // SetHotspotStopped has already set Stopped and cleared the name and
                        // password, so this assignment raises no further event.
                        WiFiState = WiFiHotspotState.Stopped;
                    }
                    else
                    {
                        log.ErrorFormat("Failed to stop wifi hotspot, {0}.", Programd.GetWifiLog() ?? "");
                        WiFiState = WiFiHotspotState.Errored;
                    }
                }

                return;
            }

            if (RunSocketWiFiHotspot(terminate ? 3 : 2))
            {
                return;
            }

            if (tryuac)
            {
                // After a failed TCP send, elevation is tried for a plain stop. For terminate, it
                // is tried only when a hotspot name is known.
                if (terminate == false || string.IsNullOrEmpty(HotspotName) == false)
                {
                    RunAsAdministratorWiFiHotspot(terminate ? 3 : 2);
                    return;
                }
            }

            // With no helper reached, the state is rolled back based on the name: a known name
            // means still Running, and none means Stopped. For example, terminate with tryuac and
            // no name ends here as Stopped.
            WiFiState = string.IsNullOrEmpty(HotspotName) ? WiFiHotspotState.Stopped : WiFiHotspotState.Running;
        }

        private static void InterStartWifi()
        {
            string str = "";
            try
            {
                // If StartWifi throws, the state is set to Errored.
                str = Programd.StartWifi();

                // An empty result counts as failure, and Programd's log text is recorded with it.
                if (string.IsNullOrEmpty(str))
                {
                    WiFiState = WiFiHotspotState.Errored;
                    log.ErrorFormat("Error for start hotspot, false returned: {0}", Programd.GetWifiLog() ?? "");
                    return;
                }

            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in start wifi: {0}.", ex.Message);
                WiFiState = WiFiHotspotState.Errored;
                return;
            }

            log.InfoFormat("Start WiFi hotspot: {0}", str);

            string strName = "";
            string strPwd = "";

            try
            {
                // The result is read as JSON with the same wifiName and passWord keys that
                // OnOtherProcessResult reads.
                var mess = JsonConvert.DeserializeObject(str);

                strName = JsonHelper.GetJsonItemStrValue(mess as Newtonsoft.Json.Linq.JToken, "wifiName");

                strPwd = JsonHelper.GetJsonItemStrValue(mess as Newtonsoft.Json.Linq.JToken, "passWord");
            }
            catch (Exception ex)
            {
                // If the result cannot be parsed, the failure is logged and the state stays at
                // Starting.
                log.ErrorFormat("Failed to get wifi name password: {0}.", ex.Message);
                return;
            }

            SetHotspotStarted(strName, strPwd);
        }

        static void RunAsAdministratorWiFiHotspot(int oper)
        {
            ProcessStartInfo pInfo = new ProcessStartInfo();
            pInfo.UseShellExecute = true;
            pInfo.WorkingDirectory = Environment.CurrentDirectory;
            // GetZenbeVexWiFiExe may return a full path, which Path.Combine keeps as is because it
            // is rooted. The fallback bare file name is joined to the startup folder.
            pInfo.FileName = Path.Combine(Application.StartupPath, GetZenbeVexWiFiExe());
            // With shell execute, runas asks for elevation. Declining makes Process.Start throw,
            // which reaches the catch below.
            pInfo.Verb = "runas";

            // Any code other than 1 or 2 maps to the end command. Each command passes the main
            // form's window handle as its second argument.
            if (oper == 1)
            {
                pInfo.Arguments = "/startwifihotspot " + AppMainForm.Instance.Handle.ToString();
            }
            else if (oper == 2)
            {
                pInfo.Arguments = "/stopwifihotspot " + AppMainForm.Instance.Handle.ToString();
            }
            else
            {
                pInfo.Arguments = "/endwifihotspot " + AppMainForm.Instance.Handle.ToString();
            }

            bool bStart = oper == 1 ? true : false;

            try
            {
                Process process = Process.Start(pInfo);
                if (process != null)
                {
                    process.EnableRaisingEvents = true;
                    // The exit handler does not change WiFiState. It only re-raises the change
                    // event and disposes the process.
                    process.Exited += (object o, EventArgs e) =>
                    {
                        RaiseStateChanged();
                        process.Dispose();
                    };
                }
                else
                {
                    // When no process is launched, the state is rolled back: a start returns to
                    // Stopped, and a stop or end returns to Running.
                    WiFiState = bStart ? WiFiHotspotState.Stopped : WiFiHotspotState.Running;
                }
            }
            catch(Exception ex)
            {
                log.Error("RunAsAdministratorWiFiHotspot error: " + ex.Message);

                WiFiState = bStart ? WiFiHotspotState.Stopped : WiFiHotspotState.Running;
            }
        }

        static bool RunSocketWiFiHotspot(int oper)
        {
            if (helperTcpPort != 0)
            {
                try
                {
                    EasyTcp easyTcp = new EasyTcp();

                    if (oper == 1)
                    {
                        // A start first sends SET_CALLER with the main form handle. The && skips
                        // START_WIFI_HOTSPOT if that first send fails. Each branch returns
                        // SendData's result.
                        return easyTcp.SendData("SET_CALLER:" + AppMainForm.Instance.Handle.ToString(), "127.0.0.1", helperTcpPort) && easyTcp.SendData("START_WIFI_HOTSPOT", "127.0.0.1", helperTcpPort);
                    }
                    else if (oper == 2)
                    {
                        return easyTcp.SendData("STOP_WIFI_HOTSPOT", "127.0.0.1", helperTcpPort);
                    }
                    else
                    {
                        return easyTcp.SendData("END_WIFI_HOTSPOT", "127.0.0.1", helperTcpPort);
                    }
                }
                catch(Exception ex)
                {
                    // A send exception is logged and falls through to false, so the caller moves
                    // on to elevation.
                    log.ErrorFormat("Error in send tcp data: {0}.", ex.Message);
                }
            }

            return false;
        }

        static string GetZenbeVexWiFiExe()
        {
            // Chooses the 64-bit or 32-bit helper by OS bitness. If that file is missing, it
            // returns the bare name ZenbeVexWiFi.exe.
            string wifiPath = Path.Combine(Application.StartupPath, Environment.Is64BitOperatingSystem ? "ZenbeVexWiFi64.exe" : "ZenbeVexWiFi32.exe");

            if (File.Exists(wifiPath) == false)
            {
                return "ZenbeVexWiFi.exe";
            }

            return wifiPath;
        }
    }
}
