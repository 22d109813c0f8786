/*
 * Holds one device for mirroring control. Its properties are copied from a NativeDeviceInfo, and
 * it owns an unmanaged buffer of that structure's size. StartControl and UpdateState copy
 * NativeInfo into the buffer, call MirrorLib, and copy the result back into the same object.
 * ControlState moves from None to Connecting to Connected, or back to None on failure, and the
 * stop methods return it to None. The static part keeps a locked set of known hardware IDs, loaded
 * from Devices.xml in the static constructor and rewritten whenever a new ID is added.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using log4net;

namespace Zenvitor.ZenbeVex.Mirror
{
    public class DeviceInfo
    {
        private ILog log = LogManager.GetLogger(typeof(DeviceInfo));

        /// <summary>
        /// Only DeviceIP is set here, so CtrlIdentify falls back to the IP whenever DeviceID is
        /// null or empty.
        /// </summary>
        public DeviceInfo(string ip)
            : this(new NativeDeviceInfo { DeviceIP = ip })
        {
        }

        /// <summary>
        /// The properties are copied once. Later UpdateState refreshes NativeInfo but not ID, Model
        /// or Manufacturer. The buffer is sized from this structure and reused by every native
        /// call, and only the finalizer frees it.
        /// </summary>
        public DeviceInfo(NativeDeviceInfo ndi)
        {
            ID = ndi.DeviceID;
            Model = ndi.DeviceModel;
            Manufacturer = ndi.DeviceManufacturer;
            DevState = ndi.DeviceState;
            IP = ndi.DeviceIP;

            SessionID = 0;
            IsPower = false;

            this.NativeInfo = ndi;
            this.NativeInfoPtr = Marshal.AllocHGlobal(Marshal.SizeOf(ndi));
        }

        /// <summary>
        /// Zeroing the pointer after freeing keeps a second pass from freeing the same buffer
        /// again.
        /// </summary>
        ~DeviceInfo()
        {
            if (this.NativeInfoPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(this.NativeInfoPtr);
                this.NativeInfoPtr = IntPtr.Zero;
            }
        }

        public string ID { get; private set; }
        public string Model { get; private set; }
        public string Manufacturer { get; private set; }
        public string IP { get; set; }
        public int Port { get; private set; }
        public int DevState { get; private set; }
        public UInt64 SessionID { get; set; }
        public string PackageName { get; set; }
        public bool IsPower { get; set; }

        public NativeDeviceInfo NativeInfo { get; private set; }
        public IntPtr NativeInfoPtr { get; private set; }

        /// <summary>
        /// Returns an empty string when NativeInfo is null.
        /// </summary>
        public string HardID
        {
            get
            {
                if (this.NativeInfo == null)
                    return "";

                return this.NativeInfo.DeviceHardID;
            }
        }

        /// <summary>
        /// True only when DeviceID is non-empty and differs from DeviceIP. For example, ID "A1"
        /// with IP "B2" gives true, while an ID equal to the IP gives false.
        /// </summary>
        public bool IsUSB
        {
            get { return !string.IsNullOrEmpty(this.NativeInfo.DeviceID) && this.NativeInfo.DeviceID != this.NativeInfo.DeviceIP; }
        }

        public bool IsAppFirstInstall { get; set; }
        public DeviceControlState ControlState { get; set; }

        /// <summary>
        /// The state of a device that no control is started for: a list click may start one.
        /// </summary>
        public const DeviceControlState NotControllable = DeviceControlState.None;

        /// <summary>
        /// This key is passed to every per-device MirrorLib call. The ID is preferred, and the IP
        /// is used when the ID is null or empty.
        /// </summary>
        public string CtrlIdentify
        {
            get
            {
                if (string.IsNullOrEmpty(this.ID))
                    return this.IP;
                else
                    return this.ID;
            }
        }

        /// <summary>
        /// Returns -1 without any native call when already Connecting or Connected. Otherwise it
        /// returns the native result, where 0 means connected, or -2 after an exception. The
        /// progress event fires with 0 before the native call starts.
        /// </summary>
        public int StartControl()
        {
            var curState = ControlState;
            if (curState == DeviceControlState.Connecting || curState == DeviceControlState.Connected)
            {
                log.WarnFormat("Will not connect, cur state is {0}.", curState.ToString());
                return -1;
            }

            var isUsb = IsUSB;
            IsAppFirstInstall = false;

            ControlState = DeviceControlState.Connecting;
            MirrorControl.RaiseDeviceControlProgressChangedEvent(this, 0);

            try
            {
                var ndi = this.NativeInfo;
                var ndiPtr = this.NativeInfoPtr;
                // With fDeleteOld false, the buffer is overwritten without freeing anything it
                // held before. Reading it back into the same object makes any ID, IP or port the
                // native call wrote visible through NativeInfo.
                Marshal.StructureToPtr(ndi, ndiPtr, false);

                var r = MirrorLib.StartDeviceControlEx(ndiPtr, isUsb ? 1 : 0,  AppSettings.DirectCollectVideo == 0);
                Marshal.PtrToStructure(ndiPtr, ndi);

                // Any non-zero result puts the device back to None.
                ControlState = r == 0 ? DeviceControlState.Connected : DeviceControlState.None;
                log.InfoFormat("Start control device ret: {0}, {1}, {2}.", ndi.DeviceID, ndi.DeviceIP, r);
                if (r == 0)
                {
                    UpdateIPPort();
                }

                IsAppFirstInstall = false;
                return r;
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error in connecting device, {0}.", ex.Message);
            }

            // This is reached only after an exception. If it came before the state was set from
            // the result, the device is still Connecting, so it is reset and the native control is
            // stopped to undo the partial start.
            if (ControlState == DeviceControlState.Connecting)
            {
                ControlState = DeviceControlState.None;
                MirrorLib.StopDeviceControlEx(this.CtrlIdentify);
            }
            return -2;
        }

        /// <summary>
        /// SessionID is cleared and video is stopped in every case. Device control is stopped only
        /// from Connected, so a device in Connecting keeps that state.
        /// </summary>
        public void StopControl()
        {
            this.SessionID = 0;
            var ret1 = MirrorLib.StopAndroidVideo(this.CtrlIdentify);
            log.InfoFormat("Stop device control, StopAndroidVideo  Result={0}  ，CtrlIdentify={1}",ret1, this.CtrlIdentify);

            if (ControlState == DeviceControlState.Connected)
            {
                ControlState = DeviceControlState.None;

                var ret = MirrorLib.StopDeviceControlEx(this.CtrlIdentify);
                log.InfoFormat("Stop device control, deviceReturn={0} ， CtrlIdentify={1}", ret, this.CtrlIdentify);
            }

        }
        //2017/12/29  增加非Connected的情况下强制停止镜像
        public void StopControl2()
        {
            // Forces None from any state, and calls both native stops whatever the previous state
            // was.
            ControlState = DeviceControlState.None;

            int ret1 = MirrorLib.StopAndroidVideo(this.CtrlIdentify);
            int ret = MirrorLib.StopDeviceControlEx(this.CtrlIdentify);

            log.InfoFormat("Stop device control, ret={0} ret1={1}", ret, ret1);
        }

        /// <summary>
        /// The keyboard methods only forward CtrlIdentify and their argument to MirrorLib.
        /// </summary>
        public void StartMirrorKeybdEx()
        {
            MirrorLib.StartMirrorKeybdEx(this.CtrlIdentify);
        }

        public void StopMirrorKeybdEx()
        {
            MirrorLib.StopMirrorKeybdEx(this.CtrlIdentify);
        }

        public void InputMirrorKeybdStringEx(string inputStr)
        {
            MirrorLib.InputMirrorKeybdStringEx(this.CtrlIdentify, inputStr);
        }

        public void InputMirrorKeybdCharEx(int intputChar)
        {
            MirrorLib.InputMirrorKeybdCharEx(this.CtrlIdentify, intputChar);
        }

        public void UpdateIPPort()
        {
            if (this.NativeInfo != null)
            {
                // An empty native IP is replaced by a loopback address. The port is taken from the
                // native structure as it is.
                this.IP = string.IsNullOrEmpty(this.NativeInfo.DeviceIP) ? "127.0.0.1" : this.NativeInfo.DeviceIP;
                this.Port = this.NativeInfo.DevicePort;
            }
        }

        /// <summary>
        /// Uses the same buffer round trip as StartControl. DevState comes from the native return
        /// value, not from the structure's DeviceState field.
        /// </summary>
        public void UpdateState()
        {
            if (this.NativeInfo == null)
                this.NativeInfo = new NativeDeviceInfo();

            var ndi = this.NativeInfo;
            var ndiPtr = this.NativeInfoPtr;
            Marshal.StructureToPtr(ndi, this.NativeInfoPtr, false);
            var r = MirrorLib.GetDeviceStateEx(ndiPtr);
            Marshal.PtrToStructure(ndiPtr, ndi);
            this.NativeInfo = ndi;

            this.DevState = r;
        }

        public override string ToString()
        {
            return string.Format("DeviceInfo: ID {0}, Model {1}, Manufacturer {2}, Dev state: {3}.", ID, Model, Manufacturer, DevState);
        }

        /// <summary>
        /// A null or empty ID returns false without taking the lock.
        /// </summary>
        public static bool IsKnownDevice(string deviceHardID)
        {
            if (!string.IsNullOrEmpty(deviceHardID))
            {
                lock (knownDevicesMutex)
                {
                    return knownDevices.Contains(deviceHardID);
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The file is saved only when Add reports a new ID, so a duplicate causes no write. A save
        /// error is logged, and the ID stays in the in-memory set.
        /// </summary>
        public static void AddKnownDevice(string deviceHardID)
        {

            bool changed = false;

            if (!string.IsNullOrEmpty(deviceHardID))
            {
                lock (knownDevicesMutex)
                {
                    changed = knownDevices.Add(deviceHardID);
                }
            }

            if (changed)
            {
                try
                {
                    SaveKnownDevices();
                }
                catch (Exception ex)
                {
                    slog.ErrorFormat("Error in saving known devices: {0}.", ex.Message);
                }
            }

        }

        /// <summary>
        /// Reads the text of every child element of the root "Devices", and does nothing if the
        /// file is missing. A file without that root makes Element return null, and the resulting
        /// exception is caught by the static constructor. Duplicate entries collapse in the set.
        /// </summary>
        private static void LoadKnowDevices()
        {
            var filePath = Path.Combine(AppSettings.UserAppDataPath, "Devices.xml");
            if (!File.Exists(filePath))
                return;

            var doc = System.Xml.Linq.XDocument.Load(filePath);
            var devices = doc.Element("Devices").Elements().Select(item => (item.Value)).ToArray();
            if (devices == null || devices.Length == 0)
                return;

            lock (knownDevicesMutex)
            {
                foreach (var it in devices)
                {
                    knownDevices.Add(it);
                }
            }
        }

        /// <summary>
        /// The IDs are copied under the lock and written outside it. When the set is empty nothing
        /// is written, so any existing file stays as it was.
        /// </summary>
        private static void SaveKnownDevices()
        {
            string[] hardIDs = null;
            lock (knownDevicesMutex)
            {
                hardIDs = knownDevices.ToArray();
            }

            if (hardIDs != null && hardIDs.Length > 0)
            {
                var root = new XElement("Devices");
                var doc = new XDocument(new XDeclaration("1.0", "utf-8", "yes"), root);

                foreach (var it in hardIDs)
                {
                    root.Add(new XElement("Device", it));
                }

                doc.Save(Path.Combine(AppSettings.UserAppDataPath, "Devices.xml"));
            }
        }

        /// <summary>
        /// These static initializers run before the static constructor body, even though they
        /// appear later in the class, so the set, the lock object and slog already exist when
        /// LoadKnowDevices runs.
        /// </summary>
        private static ILog slog = LogManager.GetLogger("S_DeviceInfo");
        private static HashSet<string> knownDevices = new HashSet<string>();
        private static object knownDevicesMutex = new object();

        /// <summary>
        /// A load failure is logged, and the class stays usable with an empty set of known devices.
        /// </summary>
        static DeviceInfo()
        {
            try
            {
                LoadKnowDevices();
            }
            catch (Exception ex)
            {
                slog.ErrorFormat("Error in loading known devices: {0}.", ex.Message);
            }
        }
    }
}
