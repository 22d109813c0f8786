/*
 * Bridges a native mirroring library (MirrorLib) to the rest of the application. Initialize wraps
 * private handlers in delegates held in static fields and registers them through
 * MirrorLib.InitControlEx on a background task. The native side then calls back to report devices
 * being added or removed, to ask for screen status, rotation and window handles, and to push
 * progress, clipboard text, window size, connection status, mirror data and foreground-app info.
 * Those callbacks turn native UTF-16 pointers into strings and forward them to public events and
 * handler delegates set by the UI. One device list, guarded by devicesMutex, is changed by the
 * device-report callback and read through copies or ID lookups.
 */
using Zenvitor.ZenbeVex.Launcher;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace Zenvitor.ZenbeVex.Mirror
{
    public static class MirrorControl
    {
        static log4net.ILog log = log4net.LogManager.GetLogger(typeof(MirrorControl));

        /// <summary>
        /// devicesMutex guards every read and write of the devices list, while deviceReportingMutex
        /// keeps each whole add or remove report in OnReportDeviceList from interleaving with
        /// another report.
        /// </summary>
        static object devicesMutex = new object();
        static object deviceReportingMutex = new object();
        static object mirroringCountMutex = new object();

        /// <summary>
        /// Holds at most one entry per ID, because AddDevice replaces an entry that has a matching
        /// ID instead of appending.
        /// </summary>
        static List<DeviceInfo> devices = new List<DeviceInfo>();

        public delegate void DeviceControlProgressChangedEventHandler(double progress, string deviceID);
        /// <summary>
        /// The add flag is true when a device was added and false when it was removed.
        /// </summary>
        public delegate void DeviceControlDeviceChangedEventHandler(string deviceID, string deviceIP, bool add);

        /// <summary>
        /// These handler delegates are optional; when one is null, the matching callback returns a
        /// default or does nothing.
        /// </summary>
        public delegate WindowShowStatus GetScreenStatusHandler(string deviceID);
        public delegate WindowScreenRotation GetScreenRotationHandler(string deviceID);
        public delegate void SetMousePointHandler(int value, string deviceID);
        public delegate bool DeviceCanBeIngoredHandler(NativeDeviceInfo ndi);

        /// <summary>
        /// Starting each event with an empty delegate lets the callbacks raise it without a null
        /// check.
        /// </summary>
        public static event MirrorControl.DeviceControlDeviceChangedEventHandler DevicesChanged = delegate { };
        /// <summary>
        /// 事件，当设备进度发生改变的时候被触发
        /// </summary>
        public static event MirrorControl.DeviceControlProgressChangedEventHandler DeviceControlProgressChanged = delegate { };
        public static event Action OccupyingAdbChanged = delegate { };

        /// <summary>
        /// Unlike the other events, this one has no empty default, so OnGetWinHandle checks it for
        /// null and returns -1 when nothing is attached.
        /// </summary>
        public static event Func<string, int> GetWindowsHandle;
        public static event Action<string> GetClipboardTextHandle = delegate { };
        public static event Action<string, int, int> GetNotifyWinSizeHandle = delegate { };
        public static event Action<string, int> GetConnectStatusHandle = delegate { };
        /// <summary>
        /// Receives the native data pointer and size as they arrive; the bytes are not copied here.
        /// </summary>
        public static event Action<IntPtr, int, DeviceInfo> GetKaWanMiraDataHandle = delegate { };


        public static event Action<string, DeviceInfo> GetMsgAndroidVideoHandle = delegate { };
        public static event Action<DeviceInfo> GetRecastRequestHandle = delegate { };

        public static MirrorControl.GetScreenStatusHandler GetScreenStatus;
        public static MirrorControl.GetScreenRotationHandler GetScreenRotation;
        public static MirrorControl.DeviceCanBeIngoredHandler DeviceCanBeIngored;
        public static MirrorControl.SetMousePointHandler SetMousePoint;

        /// <summary>
        /// The delegates handed to native code are kept in static fields so the garbage collector
        /// cannot reclaim them while the library still holds their function pointers.
        /// </summary>
        static CallbackReportDeviceList pfReportDeviceList;
        static CallbackGetScreenStatus pfGetScreenStatus;
        static CallbackGetScreenRotation pfGetScreenRotation;
        static CallbackSendDeviceControlProgress pfSendDeviceControlProgress;
        static CallbackSetMousePoint pfMousePoint;
        static CallBackIsFirstInstall pfIsFirstInstall;
        static CallbackGetAdbAppName pfGetAdbAppName;
        static CallbackGetClipboardText pfGetClipboardText;
        static CallbackGetWindowHandle pfGetWinHandle;
        static CallbackNotifyWinSize pfNotifyWinSize;
        static CallbackConnectStatus pfConnectStatus;
        static CALLBACKMirrorData pfMiraData;
        static CALLBACKANDROIDINFO pfAndroidInfo;

        /// <summary>
        /// Returns a copy made under the lock, so callers can enumerate it freely; the DeviceInfo
        /// objects are still the shared ones, so changing them changes the stored entries.
        /// </summary>
        public static List<DeviceInfo> Devices
        {
            get
            {
                List<DeviceInfo> res = new List<DeviceInfo>();
                lock (devicesMutex)
                {
                    res.AddRange(devices);
                }
                return res;
            }
        }

        public static int DeviceCount
        {
            get
            {
                lock (devicesMutex)
                {
                    return devices.Count;
                }
            }
        }

        static string occpyingAdb = "";
        /// <summary>
        /// Raises OccupyingAdbChanged only when the value actually differs, so repeated reports of
        /// the same app name do not raise it again.
        /// </summary>
        public static string OccupyingAdb
        {
            get
            {
                return occpyingAdb;
            }
            set
            {
                if (occpyingAdb == value)
                {
                    return;
                }
                occpyingAdb = value;
                OccupyingAdbChanged();
            }
        }

        /// <summary>
        /// The callback delegates are created before the task starts, so they exist when the
        /// library registers them. InitControlEx runs in the background, so this method and
        /// GameHelper.Initialize return before native setup finishes, and callbacks may arrive
        /// later on other threads.
        /// </summary>
        public static void Initialize()
        {
            pfReportDeviceList = new CallbackReportDeviceList(OnReportDeviceList);
            pfGetScreenStatus = new CallbackGetScreenStatus(OnGetScreenStatus);
            pfGetScreenRotation = new CallbackGetScreenRotation(OnGetScreenRotation);
            pfSendDeviceControlProgress = new CallbackSendDeviceControlProgress(OnSendDeviceControlProgress);
            pfMousePoint = new CallbackSetMousePoint(OnSetMousePoint);
            pfIsFirstInstall = new CallBackIsFirstInstall(OnIsFirstInstall);
            pfGetAdbAppName = new CallbackGetAdbAppName(OnGetAdbAppName);
            pfGetClipboardText = new CallbackGetClipboardText(OnGetClipboardText);
            pfGetWinHandle = new CallbackGetWindowHandle(OnGetWinHandle);
            pfNotifyWinSize = new CallbackNotifyWinSize(OnNotifyWinSize);
            pfConnectStatus = new CallbackConnectStatus(OnConnectStatus);
            pfMiraData = new CALLBACKMirrorData(OnMiraData);
            pfAndroidInfo = new CALLBACKANDROIDINFO(OnAndroidInfo);

            Task.Factory.StartNew(() =>
            {
                MirrorLib.InitControlEx(AirPlayHelper.MirrorSvrLogFilePath,
                                        "",
                                        ConnectMode.USB_MODE,
                                        AppSettings.UserAppDataPath,
                                        pfReportDeviceList,
                                        pfGetScreenStatus,
                                        pfGetScreenRotation,
                                        pfSendDeviceControlProgress,
                                        pfMousePoint,
                                        pfIsFirstInstall,
                                        pfGetAdbAppName,
                                        pfGetClipboardText,
                                        pfGetWinHandle,
                                        pfNotifyWinSize,
                                        pfConnectStatus,
                                        pfMiraData,
                                        pfAndroidInfo);
                log.Info("MirrorControl Initialized");
            });

            GameHelper.Initialize();
        }

        /// <summary>
        /// Calls the native shutdown synchronously; it does not wait for the background
        /// initialization task.
        /// </summary>
        public static void UnInitialize()
        {
            log.Info("UnInitializing");
            MirrorLib.UnInitControlEx();
            log.Info("UnInitialized");
        }

        #region DLL Callbacks

        /// <summary>
        /// changeType 2 removes a device and 1 adds one; other values and empty IDs change nothing.
        /// DevicesChanged is raised on a separate task, so subscribers never run while
        /// deviceReportingMutex is held or on the native calling thread.
        /// </summary>
        static void OnReportDeviceList(NativeDeviceInfo ndi, int changeType)
        {

            log.InfoFormat("OnReportDeviceList DeviceID={0}, ChangeType={1}", ndi.DeviceID, changeType);

            if (string.IsNullOrEmpty(ndi.DeviceID))
            {
                return;
            }
            lock (deviceReportingMutex)
            {
                bool changed = false;
                if (changeType == 2)
                {
                    log.Info("Reported device removed: " + ndi.DeviceID);

                    DeviceInfo di = FindDeviceByID(ndi.DeviceID);

                    // StopControl2 runs for any device that was found, but the removed event is
                    // raised only when RemoveDevice actually took an entry out.
                    if (di != null)
                    {
                        changed = RemoveDevice(di);

                        di.StopControl2();

                        log.InfoFormat("devices changed={0} count={1}", changed, devices.Count);
                        if (changed)
                        {
                            Task.Factory.StartNew(() =>
                            {
                                MirrorControl.DevicesChanged(ndi.DeviceID, ndi.DeviceIP, false);
                            });
                        }
                    }
                }
                else if (changeType == 1)
                {
                    log.InfoFormat("Reported device added, ID: {0}, IP: {1}.", ndi.DeviceID, ndi.DeviceIP);

                    // An ignored device returns before the list is touched, so it never appears in
                    // Devices and raises no event.
                    if (MirrorControl.DeviceCanBeIngored != null && MirrorControl.DeviceCanBeIngored(ndi))
                    {
                        log.InfoFormat("Device ingored: {0}.", ndi.DeviceID);
                        return;
                    }

                    // AddDevice returns true for every non-null device. If device "A" is reported
                    // twice, the list keeps one entry, now the newer object, and DevicesChanged
                    // fires with add=true both times.
                    changed = AddDevice(new DeviceInfo(ndi));

                    if (changed)
                    {
                        Task.Factory.StartNew(() =>
                        {
                            MirrorControl.DevicesChanged(ndi.DeviceID, ndi.DeviceIP, true);
                        });
                    }
                }
            }

        }

        /// <summary>
        /// A null ID pointer or a missing GetScreenStatus handler both give PORTRAIT.
        /// </summary>
        static WindowShowStatus OnGetScreenStatus(IntPtr deviceIDPtr)
        {
            if (deviceIDPtr != IntPtr.Zero)
            {
                string deviceID = Marshal.PtrToStringUni(deviceIDPtr);
                if (GetScreenStatus == null)
                {
                    return WindowShowStatus.PORTRAIT;
                }

                return GetScreenStatus(deviceID);
            }
            return WindowShowStatus.PORTRAIT;
        }

        /// <summary>
        /// A null ID pointer or a missing GetScreenRotation handler both give ROTATION_0.
        /// </summary>
        static WindowScreenRotation OnGetScreenRotation(IntPtr deviceIDPtr)
        {
            if (deviceIDPtr != IntPtr.Zero)
            {
                string deviceID = Marshal.PtrToStringUni(deviceIDPtr);
                if (GetScreenRotation == null)
                {
                    return WindowScreenRotation.ROTATION_0;
                }

                return GetScreenRotation(deviceID);
            }
            return WindowScreenRotation.ROTATION_0;
        }

        /// <summary>
        /// The event is raised on the thread that made the native call; a null ID pointer raises
        /// nothing.
        /// </summary>
        static void OnSendDeviceControlProgress(double progress, IntPtr deviceIDPtr)
        {
            if (deviceIDPtr != IntPtr.Zero)
            {
                string deviceID = Marshal.PtrToStringUni(deviceIDPtr);

                log.DebugFormat("Device control progress: {0}.", progress);

                DeviceControlProgressChanged(progress, deviceID);
            }
        }

        static void OnSetMousePoint(IntPtr deviceIDPtr, int value)
        {
            if (deviceIDPtr != IntPtr.Zero)
            {
                if (SetMousePoint != null)
                {

                    string deviceID = Marshal.PtrToStringUni(deviceIDPtr);
                    SetMousePoint(value, deviceID);
                }
            }
        }

        /// <summary>
        /// Searches a snapshot from Devices but sets the flag on the shared DeviceInfo, so the
        /// change is visible through the list.
        /// </summary>
        static void OnIsFirstInstall(IntPtr deviceIDPtr)
        {
            if (deviceIDPtr != IntPtr.Zero)
            {
                DeviceInfo di = Devices.Find(item => item != null && item.ID == Marshal.PtrToStringUni(deviceIDPtr));

                if (di != null)
                {
                    di.IsAppFirstInstall = true;
                }
            }
        }

        /// <summary>
        /// The reported app name goes through OccupyingAdb, which raises OccupyingAdbChanged only
        /// on a change.
        /// </summary>
        static void OnGetAdbAppName(IntPtr ptrAppname, IntPtr ptrDeviceid)
        {
            string strAppname = Marshal.PtrToStringUni(ptrAppname);
            string strDeviceid = Marshal.PtrToStringUni(ptrDeviceid);
            OccupyingAdb = strAppname;
        }

        static void OnGetClipboardText(string clipText)
        {
            GetClipboardTextHandle(clipText);
        }

        /// <summary>
        /// With several subscribers, the value returned is that of the last one invoked, as for any
        /// multicast delegate that returns a value.
        /// </summary>
        static int OnGetWinHandle(IntPtr ptrDeviceid)
        {
            if (GetWindowsHandle != null)
            {
                string strDeviceid = Marshal.PtrToStringUni(ptrDeviceid);
                return GetWindowsHandle(strDeviceid);
            }
            return -1;
        }

        static void OnNotifyWinSize(IntPtr ptrDeviceid, int width, int height)
        {
            string strDeviceid = Marshal.PtrToStringUni(ptrDeviceid);
            GetNotifyWinSizeHandle(strDeviceid, width, height);
        }

        /// <summary>
        /// info is null when the ID is not in the list, and the handler still receives that null.
        /// </summary>
        static void OnMiraData(IntPtr ptrDeviceID, IntPtr mirData, int size, int connFlag)
        {
            DeviceInfo info = FindDeviceByID(Marshal.PtrToStringUni(ptrDeviceID));
            GetKaWanMiraDataHandle(mirData, size, info);
        }

        /// <summary>
        /// Statuses 1 and 3 count as a closed session; other statuses and unknown devices are
        /// ignored. Clearing PackageName stops a later StartAndroidVideo from announcing the
        /// previous top app again.
        /// </summary>
        static void OnConnectStatus(IntPtr ptrDeviceid, int status)
        {
            DeviceInfo info = FindDeviceByID(Marshal.PtrToStringUni(ptrDeviceid));

            if (status == 3 || status == 1)
            {
                if (info != null)
                {
                    log.InfoFormat("OnConnectStatus Status={0}", status);
                    GetMsgAndroidVideoHandle("Closed", info);
                    info.SessionID = 0;
                    info.PackageName = "";
                }
            }
        }
        #endregion

        #region callback functions

        /// <summary>
        /// The device ID falls back to strIp when deviceInfo.ID is empty. Rate, frame and size
        /// settings are applied before the stream starts. A result of 0 sends "Opened" and then the
        /// known top app, 20 raises GetRecastRequestHandle, and any other code is only returned.
        /// </summary>
        public static int StartAndroidVideo(DeviceInfo deviceInfo, bool isUsb, string strIp)
        {
            string strDeviceId = string.IsNullOrEmpty(deviceInfo.ID) ? strIp : deviceInfo.ID;

            MirrorLib.SetRateMode(strDeviceId, AppSettings.DirectRateMode);
            MirrorLib.SetFrameInterval(strDeviceId, AppSettings.DirectFrameInterval);
            MirrorLib.SetDisplaySize(strDeviceId, AppSettings.DirectDisplaySize);
            MirrorLib.SetFrameABitRate(strDeviceId, AppSettings.DirectFrameRate, AppSettings.DirectABitRate);
            int code = MirrorLib.StartAndroidVideo(strDeviceId, isUsb, strIp);
            // A device that is not in the list is reported with the caller's object.
            DeviceInfo info = FindDeviceByID(strDeviceId) ?? deviceInfo;
            log.InfoFormat("MirrorControl StartAndroidVideo() Result={0} ID={1} USB={2} StrIp={3} PackageName={4}",
                code, strDeviceId, isUsb, strIp, info.PackageName);

            if (code == 0)
            {
                GetMsgAndroidVideoHandle("Opened", info);

                // For PackageName "com.example.app" the second message is
                // {"Action":"TopAppChanged","PackageName":"com.example.app"}.
                if (info.PackageName != "")
                {
                    string packAction = "{\"Action\":\"TopAppChanged\",\"PackageName\":\"" + info.PackageName + "\"}";
                    GetMsgAndroidVideoHandle(packAction, info);
                }
            }
            else if (code == 20)
            {
                GetRecastRequestHandle(info);
            }
            return code;
        }

        /// <summary>
        /// Registered with the library as a callback. It sends a message only when the package or
        /// the power state differs from what is stored. If IsPower goes from false to true, it
        /// sends "cmd_ScreenStateNotify_req:1".
        /// </summary>
        public static void OnAndroidInfo(IntPtr deviceid, string packageName, bool isPower)
        {
            string strDeviceid = Marshal.PtrToStringUni(deviceid);
            DeviceInfo info = FindDeviceByID(strDeviceid);
            if (info != null)
            {
                if (packageName != info.PackageName)
                {
                    info.PackageName = packageName;
                    string packAction = "{\"Action\":\"TopAppChanged\",\"PackageName\":\"" + info.PackageName + "\"}";
                    log.InfoFormat("OnAndroidInfo  packAction={0} deviceid={1}", packAction, strDeviceid);
                    GetMsgAndroidVideoHandle(packAction, info);
                }

                if (isPower != info.IsPower)
                {
                    info.IsPower = isPower;
                    log.InfoFormat("OnAndroidInfo  isPower={0}", isPower);
                    GetMsgAndroidVideoHandle($"cmd_ScreenStateNotify_req:{(info.IsPower ? 1 : 0)}", info);
                }
            }
        }
        #endregion
        /// <summary>
        /// Compares only IDs against a snapshot of the list, so a different object with the same ID
        /// still counts as present; null gives false.
        /// </summary>
        public static bool DeviceExist(DeviceInfo di)
        {
            if (di == null)
            {
                return false;
            }

            return Devices.Find(item => item != null && item.ID == di.ID) != null;
        }

        /// <summary>
        /// Uses the IP when the ID is empty, the same kind of fallback StartAndroidVideo makes; di
        /// itself must not be null.
        /// </summary>
        public static void RaiseDeviceControlProgressChangedEvent(DeviceInfo di, double progress)
        {
            MirrorControl.DeviceControlProgressChanged(progress, !string.IsNullOrEmpty(di.ID) ? di.ID : di.IP);
        }

        #region Private Functions

        /// <summary>
        /// Removes the first entry whose ID equals di.ID and returns true only when an entry was
        /// removed.
        /// </summary>
        static bool RemoveDevice(DeviceInfo di)
        {
            if (di != null)
            {
                int index = -1;
                lock (devicesMutex)
                {
                    for (int i = 0; i < devices.Count; i++)
                    {
                        if (di.ID == devices[i].ID)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index >= 0 && index < devices.Count)
                    {
                        devices.RemoveAt(index);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A matching entry is replaced in place so list order stays stable; otherwise the device
        /// is appended.
        /// </summary>
        static bool AddDevice(DeviceInfo di)
        {
            if (di == null)
            {
                return false;
            }

            lock (devicesMutex)
            {
                bool found = false;
                for (int i = 0; i < devices.Count; i++)
                {
                    if (devices[i].ID == di.ID)
                    {
                        devices[i] = di;
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    devices.Add(di);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the shared stored instance, not a copy; a null or empty ID returns null without
        /// taking the lock.
        /// </summary>
        static DeviceInfo FindDeviceByID(string id)
        {
            if (!string.IsNullOrEmpty(id))
            {
                lock (devicesMutex)
                {
                    for (int i = 0; i < devices.Count; i++)
                    {
                        if (id == devices[i].ID)
                        {
                            return devices[i];
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
