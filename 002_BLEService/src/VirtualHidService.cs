/*
 * Makes the Windows machine act as a Bluetooth LE HID peripheral: one lazily created instance
 * builds a GATT Human Interface Device service, advertises it, and pushes keyboard, button, mouse
 * and touch reports to a host as notifications on a single Report characteristic. Callers go
 * through GetInstance, then InitiliazeAsync (checks Bluetooth, stores the device type and creates
 * the service and its characteristics), then Enable (rechecks peripheral support and starts
 * advertising); Disable stops advertising. Each Send method returns early unless the report
 * characteristic exists, has subscribers, and both the initialization and support flags are set,
 * then builds its bytes with an event builder class. The device type stored at initialization
 * picks both the published report map and which builder the Send methods call. A host id taken
 * from the first subscribed client decides which subscribers receive each notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using System.Net.NetworkInformation;
using Windows.Storage.Streams;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Networking.Connectivity;

namespace BLEService
{
    /// <summary>
    /// Singleton, reachable only through GetInstance because the constructor is private, so every
    /// caller shares the same service provider, characteristics and flags.
    /// </summary>
    public class VirtualHidService
    {
        /// <summary>
        /// Signature of the event raised with the current subscriber list of the report
        /// characteristic.
        /// </summary>
        public delegate void SubscribedHidClientsChangedHandler(IReadOnlyList<GattSubscribedClient> subscribedClients);
        /// <summary>
        /// Raised both when a client subscribes or unsubscribes and on every read of the report
        /// characteristic, so handlers can see it fire with an unchanged list.
        /// </summary>
        public event SubscribedHidClientsChangedHandler SubscribedHidClientsChanged;

        /// <summary>
        /// Id of the host that receives notifications; empty means none chosen yet. It is only ever
        /// assigned from a subscribed client's session id, either in the subscription handler or
        /// lazily by a Send method, and is not cleared when the subscriber count falls to zero.
        /// </summary>
        private string m_currentDeviceId = "";

        /// <summary>
        /// -1 until InitiliazeAsync stores its argument. Value 1 selects report map 1 and
        /// CreateMouseEvent1; any other value selects report map 2 and CreateMouseEvent2, while
        /// SendButton tests for the value 2 specifically.
        /// </summary>
        private int m_deviceType = -1;
        private int m_devWidth = 0;
        private int m_devHeight = 0;

        /// <summary>
        /// Taken when InitiliazeAsync sets m_initializationFinished to true.
        /// </summary>
        private object m_lock = new object();

        /* keyboard value */
        private HashSet<Byte> m_currentlyDepressedModifierKeys = new HashSet<Byte>();
        private HashSet<Byte> m_currentlyDepressedKeys = new HashSet<Byte>();

        /// <summary>
        /// Created on the first GetInstance call and kept for the life of the process.
        /// </summary>
        private static VirtualHidService m_instance = null;

        /* start GattCharacteristicParameters config */
        private static readonly GattLocalCharacteristicParameters c_hidInputReportParameters    = new GattLocalCharacteristicParameters
        {
            CharacteristicProperties                                                            = GattCharacteristicProperties.Read |
                                                                                                GattCharacteristicProperties.Write |
                                                                                                GattCharacteristicProperties.Notify,
            ReadProtectionLevel                                                                 = GattProtectionLevel.EncryptionRequired,
        };

        /// <summary>
        /// Bluetooth short id of the Report Reference descriptor; BluetoothUuidHelper.FromShortId
        /// expands it to a full 128-bit UUID when the descriptor is created.
        /// </summary>
        private static readonly uint c_hidReportReferenceDescriptorShortUuid                    = 0x2908;
        /// <summary>
        /// Static value of the Report Reference descriptor attached to the report characteristic;
        /// it is served by the system without a read handler.
        /// </summary>
        private static readonly GattLocalDescriptorParameters c_hidKeyboardReportReferenceParameters = new GattLocalDescriptorParameters
        {
            ReadProtectionLevel                                                                 = GattProtectionLevel.EncryptionRequired,
            StaticValue                                                                         = HidReportDesc.GattLocalDescriptorValue.AsBuffer(),
        };

        /// <summary>
        /// Report map published when m_deviceType is anything other than 1.
        /// </summary>
        private static readonly GattLocalCharacteristicParameters c_hidReportMapParameters2 = new GattLocalCharacteristicParameters
        {
            CharacteristicProperties                                                            = GattCharacteristicProperties.Read,
            ReadProtectionLevel                                                                 = GattProtectionLevel.EncryptionRequired,
            StaticValue                                                                         = HidReportDesc.ReportDescriptorValue2.AsBuffer(),
        };

        /// <summary>
        /// Report map published when m_deviceType is 1; both maps are read-only static values
        /// requiring an encrypted link.
        /// </summary>
        private static readonly GattLocalCharacteristicParameters c_hidReportMapParameters1 = new GattLocalCharacteristicParameters
        {
            CharacteristicProperties                                                            = GattCharacteristicProperties.Read,
            ReadProtectionLevel                                                                 = GattProtectionLevel.EncryptionRequired,
            StaticValue                                                                         = HidReportDesc.ReportDescriptorValue1.AsBuffer(),
        };

        /// <summary>
        /// HID Information characteristic, a static read-only value served by the system.
        /// </summary>
        private static readonly GattLocalCharacteristicParameters c_hidInformationParameters = new GattLocalCharacteristicParameters
        {
            CharacteristicProperties                                                            = GattCharacteristicProperties.Read,
            ReadProtectionLevel                                                                 = GattProtectionLevel.EncryptionRequired,
            StaticValue                                                                         = HidReportDesc.GattLocalCharacteristicValue.AsBuffer(), 
        };

        /// <summary>
        /// Control point accepts writes without response on an encrypted link; its handler only
        /// acknowledges the write.
        /// </summary>
        private static readonly GattLocalCharacteristicParameters c_hidControlPointParameters   = new GattLocalCharacteristicParameters
        {
            CharacteristicProperties                                                            = GattCharacteristicProperties.WriteWithoutResponse,
            WriteProtectionLevel                                                                = GattProtectionLevel.EncryptionRequired,
        };

        private static readonly GattLocalCharacteristicParameters c_batteryLevelParameters      = new GattLocalCharacteristicParameters
        {

            CharacteristicProperties                                                            = GattCharacteristicProperties.Notify |
                                                                                                GattCharacteristicProperties.Read,
            ReadProtectionLevel                                                                 = GattProtectionLevel.Plain,
        };

        /// <summary>
        /// Size of the zero-filled buffer returned on reads of the report characteristic.
        /// </summary>
        private static readonly uint c_sizeOfKeyboardReportDataInBytes                          = 8;
        /* end GattCharacteristicParameters config */

        /* start HID Service create */
        GattServiceProvider m_hidServiceProvider = null;
        /// <summary>
        /// Service owned by m_hidServiceProvider; every characteristic below is created on it.
        /// </summary>
        GattLocalService m_hidService = null;

        /* keyboard value */
        private byte[] m_lastSentKeyboardReportValue = new byte[c_sizeOfKeyboardReportDataInBytes];
        /// <summary>
        /// The single Report characteristic every Send method notifies through, whatever the kind
        /// of input; its subscriber list drives the guards and the target host choice.
        /// </summary>
        GattLocalCharacteristic m_hidKeyboardReport = null;
        /// <summary>
        /// Report Reference descriptor created under m_hidKeyboardReport, so it can exist only
        /// after that characteristic does.
        /// </summary>
        GattLocalDescriptor     m_hidKeyboardReportReference = null;

        /* Hid */
        GattLocalCharacteristic m_hidReportMap = null;
        GattLocalCharacteristic m_hidInformation = null;
        GattLocalCharacteristic m_hidControlPoint = null;
        /* end HID Service create */

        /* Misc. variables */
        private bool m_initializationFinished = false;
        /// <summary>
        /// Set by Enable after the peripheral role check; the Send methods refuse to notify while
        /// it is false.
        /// </summary>
        private bool m_isSupport = false;

        /// <summary>
        /// Private so that GetInstance is the only way to get an instance.
        /// </summary>
        private VirtualHidService()
        {
            ;
        }

        /// <summary>
        /// Creates the instance on first use and returns the same object afterwards.
        /// </summary>
        public static VirtualHidService GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new VirtualHidService();
            }

            return m_instance;
        }

        /// <summary>
        /// Converts the buffer to a byte array and formats it with the array overload.
        /// </summary>
        static string GetStringFromBuffer(IBuffer buffer)
        {
            return GetStringFromBuffer(buffer.ToArray());
        }
        /// <summary>
        /// Formats bytes as space-separated uppercase hex pairs: BitConverter gives "01-AB" for
        /// {0x01, 0xAB}, and the replace turns it into "01 AB".
        /// </summary>
        static string GetStringFromBuffer(byte[] bytes)
        {

            return BitConverter.ToString(bytes).Replace("-", " ");
        }

        /// <summary>
        /// Returns 0 on success, -1 for an empty logName or any exception (including a failed
        /// characteristic creation in CreateHidService), -2 when no Bluetooth network interface is
        /// found and -3 when the adapter cannot act as a peripheral. A null logName throws from
        /// Equals before the try. Advertising is not started here; Enable does that.
        /// </summary>
        public async Task<int> InitiliazeAsync(string logName, int deviceType = 1)
        {
            if (logName.Equals(""))
            {
                return -1;
            }

            // The log is set up before the first WriteLog call, which depends on it.
            LogUtil.InitLog(logName);

            LogUtil.WriteLog("InitiliazeAsync");
            try
            {
                //check bt
                if (!CheckBTIsOpen())
                {
                    // A failed check clears the flag, so a second call that fails leaves the Send
                    // methods blocked even after an earlier success.
                    m_initializationFinished = false;
                    LogUtil.WriteLog("bt not open");
                    return -2;
                }

                if (!await CheckPeripheralRoleSupportAsync())
                {
                    m_initializationFinished = false;
                    LogUtil.WriteLog("bt not support");
                    return -3;
                }

                // Stored before CreateHidService because that method reads it to pick the report
                // map.
                m_deviceType = deviceType;
                LogUtil.WriteLog("CreateHidService");
                //CreateHidService
                await CreateHidService();

                // The flag is only set after every characteristic and handler exists; if
                // CreateHidService throws, this line is skipped and -1 is returned.
                lock(m_lock)
                {
                    m_initializationFinished = true;
                }  
            }
            catch (Exception e)
            {
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns false when there is no default adapter, otherwise the adapter's own
        /// peripheral-role capability.
        /// </summary>
        public async Task<bool> CheckPeripheralRoleSupportAsync()
        {
            LogUtil.WriteLog("CheckPeripheralRoleSupportAsync");
            var adapter = await BluetoothAdapter.GetDefaultAsync();

            return adapter != null ? adapter.IsPeripheralRoleSupported : false;
        }
        /// <summary>
        /// Treats Bluetooth as available when any network interface description contains
        /// "Bluetooth"; the match is case-sensitive, so a description reading only "bluetooth"
        /// would not count.
        /// </summary>
        public bool CheckBTIsOpen()
        {
            var nics = NetworkInterface.GetAllNetworkInterfaces().Any(i => i.Description.Contains("Bluetooth"));

            if (!nics)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns 0 after advertising starts and -1 when the peripheral role is unsupported or
        /// anything throws. InitiliazeAsync must have run first: with no provider yet,
        /// PublishService throws and the catch returns -1.
        /// </summary>
        public async Task<int> Enable()
        {
            LogUtil.WriteLog("Enable()");
            try
            {
                if(!await CheckPeripheralRoleSupportAsync())
                {
                    LogUtil.WriteLog("current device not support ble");
                    m_isSupport = false;
                    return -1;
                }


                // Set before advertising, so m_isSupport stays true even if PublishService then
                // throws.
                m_isSupport = true;
                /* Start advertising HID Service UUID so the system can find us*/
                LogUtil.WriteLog("PublishService start");
                PublishService(m_hidServiceProvider);
                LogUtil.WriteLog("PublishService end");
            }
            catch (Exception e)
            {
                LogUtil.WriteLog(e.Message);
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns at once; stopping advertising runs on a thread-pool task that is not awaited,
        /// and errors inside it are handled by UnpublishService itself. The initialization and
        /// support flags are left as they are.
        /// </summary>
        public void Disable()
        {
            try
            {
                LogUtil.WriteLog("Disable");
                if (m_hidServiceProvider != null)
                {
                    Task.Run(() =>
                    {
                        UnpublishService(m_hidServiceProvider);
                    });
                }
            }
            catch (Exception e)
            {
                LogUtil.WriteLog(e.Message);
            }

        }


        /// <summary>
        /// Builds the HID service in a fixed order: provider, report characteristic with its
        /// handlers and Report Reference descriptor, report map, HID information, control point,
        /// then the advertisement status handler. Each failed step throws with the BluetoothError
        /// text; fields assigned before the failure keep their values.
        /// </summary>
        private async Task CreateHidService()
        {
            var serviceResult = await GattServiceProvider.CreateAsync(GattServiceUuids.HumanInterfaceDevice);
            if (serviceResult.Error != BluetoothError.Success)
            {
                LogUtil.WriteLog("Failed to create the HID service provider");
                throw new Exception("Failed to create the HID service provider: " + serviceResult.Error.ToString());
            }

            m_hidServiceProvider = serviceResult.ServiceProvider;
            // Characteristics are added to this service, which the provider later advertises.
            m_hidService = m_hidServiceProvider.Service;

            /* Creating Keyboard HID Report GattLocalCharacteristic */
            var hidKeyboardReport = await m_hidService.CreateCharacteristicAsync(GattCharacteristicUuids.Report, c_hidInputReportParameters);
            if (hidKeyboardReport.Error != BluetoothError.Success)
            {
                LogUtil.WriteLog("Failed to create the keyboard report characteristic");
                throw new Exception("Failed to create the keyboard report characteristic: " + hidKeyboardReport.Error.ToString());
            }
            // Kept in a field because every Send method and the read handler use it.
            m_hidKeyboardReport = hidKeyboardReport.Characteristic;


            /* We can subscribe to this event to be notified when a client registers to receive notifications and also when the client unregisters */
            m_hidKeyboardReport.SubscribedClientsChanged += HidKeyboardReport_SubscribedClientsChanged;
            // Reads of the report characteristic are answered by readRequest instead of a static
            // value, since these parameters carry none.
            m_hidKeyboardReport.ReadRequested += readRequest;

            // Created on the report characteristic itself, so it has to follow the
            // characteristic's creation.
            var hidKeyboardReportReference = await m_hidKeyboardReport.CreateDescriptorAsync(BluetoothUuidHelper.FromShortId(c_hidReportReferenceDescriptorShortUuid), c_hidKeyboardReportReferenceParameters);
            if (hidKeyboardReportReference.Error != BluetoothError.Success)
            {
                LogUtil.WriteLog("Failed to create the keyboard report reference descriptor");
                throw new Exception("Failed to create the keyboard report reference descriptor: " + hidKeyboardReportReference.Error.ToString());
            }
            m_hidKeyboardReportReference = hidKeyboardReportReference.Descriptor;

            /* Creating Hid ReportMap GattLocalCharacteristic */
            GattLocalCharacteristicResult hidReportMap = null;
            // Example: deviceType 1 publishes report map 1; deviceType 2, or any other value,
            // publishes report map 2.
            if (m_deviceType == 1)
            {
                hidReportMap = await m_hidService.CreateCharacteristicAsync(GattCharacteristicUuids.ReportMap, c_hidReportMapParameters1);
            }
            else
            {
                hidReportMap = await m_hidService.CreateCharacteristicAsync(GattCharacteristicUuids.ReportMap, c_hidReportMapParameters2);
            }

            if (hidReportMap.Error != BluetoothError.Success)
            {
                LogUtil.WriteLog("Failed to create the HID report map characteristic");
                throw new Exception("Failed to create the HID report map characteristic: " + hidReportMap.Error.ToString());
            }
            m_hidReportMap = hidReportMap.Characteristic;

            var hidInformation = await m_hidService.CreateCharacteristicAsync(GattCharacteristicUuids.HidInformation, c_hidInformationParameters);
            if (hidInformation.Error != BluetoothError.Success)
            {
                LogUtil.WriteLog("Failed to create the HID information characteristic");
                throw new Exception("Failed to create the HID information characteristic: " + hidInformation.Error.ToString());
            }
            m_hidInformation = hidInformation.Characteristic;

            var hidControlPoint = await m_hidService.CreateCharacteristicAsync(GattCharacteristicUuids.HidControlPoint, c_hidControlPointParameters);
            if (hidControlPoint.Error != BluetoothError.Success)
            {
                LogUtil.WriteLog("Failed to create the HID control point characteristic");
                throw new Exception("Failed to create the HID control point characteristic: " + hidControlPoint.Error.ToString());
            }
            m_hidControlPoint = hidControlPoint.Characteristic;

            // Without a handler, writes to the control point would not be acknowledged by this
            // code.
            m_hidControlPoint.WriteRequested += HidControlPoint_WriteRequested;

            /* Advertisement Callbacks - After you publish the service, you can register handlers for different status codes and handle them accordingly */
            m_hidServiceProvider.AdvertisementStatusChanged += HidServiceProvider_AdvertisementStatusChanged;
        }

        /// <summary>
        /// Makes the service discoverable and connectable; status changes arrive through
        /// HidServiceProvider_AdvertisementStatusChanged.
        /// </summary>
        private void PublishService(GattServiceProvider provider)
        {
            GattServiceProviderAdvertisingParameters hidAdvertisingParameters = new GattServiceProviderAdvertisingParameters
            {
                IsDiscoverable                                                                  = true,
                IsConnectable                                                                   = true
            };

            provider.StartAdvertising(hidAdvertisingParameters);
        }

        /// <summary>
        /// Calls StopAdvertising only when the status is Started or Aborted; any other status
        /// leaves the provider untouched. Exceptions are logged without their message and not
        /// rethrown.
        /// </summary>
        void UnpublishService(GattServiceProvider provider)
        {
            try
            {
                LogUtil.WriteLog("UnpublishService start");
                /* Stop advertising service */
                if (provider.AdvertisementStatus == GattServiceProviderAdvertisementStatus.Started ||
                    provider.AdvertisementStatus == GattServiceProviderAdvertisementStatus.Aborted)
                {
                    LogUtil.WriteLog("StopAdvertising start");
                    provider.StopAdvertising();
                    LogUtil.WriteLog("StopAdvertising end");
                    LogUtil.WriteLog("Failed to stop advertising due to");
                }

                LogUtil.WriteLog("UnpublishService end");
            }
            catch (Exception e)
            {
                LogUtil.WriteLog("Failed to stop advertising due to");
            }
        }

        /// <summary>
        /// Async void handler: the deferral is taken before the first await so the system waits for
        /// this write to finish; the written value is fetched but not inspected.
        /// </summary>
        private async void HidControlPoint_WriteRequested(GattLocalCharacteristic sender, GattWriteRequestedEventArgs args)
        {
            try
            {
                var deferral = args.GetDeferral();

                var request = await args.GetRequestAsync();

                LogUtil.WriteLog("Value written to HID Control Point");
                /*
                 * Indicate that we are done with the operation. If we do not call this,
                 * the system will keep waiting for us and will not invoke additional
                 * write operations
                 */

                deferral.Complete();

            }
            catch (Exception e)
            {
                LogUtil.WriteLog("Failed to handle write to Hid Control Point due to: " + e.Message);
            }
        }

        /// <summary>
        /// Only logs the new advertising status; it changes no state.
        /// </summary>
        private void HidServiceProvider_AdvertisementStatusChanged(GattServiceProvider sender, GattServiceProviderAdvertisementStatusChangedEventArgs args)
        {
            LogUtil.WriteLog("HID advertisement status changed to " + args.Status.ToString());
        }

        /// <summary>
        /// Logs a battery advertising status change the same way.
        /// </summary>
        private void BatteryServiceProvider_AdvertisementStatusChanged(GattServiceProvider sender, GattServiceProviderAdvertisementStatusChangedEventArgs args)
        {
            LogUtil.WriteLog("Battery advertisement status changed to " + args.Status.ToString());
        }

        /// <summary>
        /// Forwards the subscriber list to SubscribedHidClientsChanged and, when at least one
        /// client remains, makes the first client the notification target; with two hosts
        /// subscribed, whichever is listed first becomes the target and replaces any earlier
        /// choice.
        /// </summary>
        private void HidKeyboardReport_SubscribedClientsChanged(GattLocalCharacteristic sender, object args)
        {
            /*
            * This handler is invoked when a client subscribes or unsubscribes from changes. 
            * We use it to detect the devices that are subscribed to the custom service.
            */
            LogUtil.WriteLog("Number of clients now registered for keyboard notifications: " + sender.SubscribedClients.Count);
            SubscribedHidClientsChanged?.Invoke(sender.SubscribedClients);

            var count = sender.SubscribedClients.Count;

            if (count > 0)
            {
                m_currentDeviceId = sender.SubscribedClients[0].Session.DeviceId.Id;
            }
            var hostNameList = NetworkInformation.GetHostNames();
        }

        /// <summary>
        /// Raises SubscribedHidClientsChanged, then answers with m_lastSentKeyboardReportValue,
        /// which nothing in this class writes to after allocation, so reads get eight zero bytes.
        /// The args are cast to GattReadRequestedEventArgs; a failed cast or request is logged.
        /// </summary>
        private async void readRequest(GattLocalCharacteristic sender, object args)
        {
            LogUtil.WriteLog("Number of clients now registered for keyboard notifications: " + sender.SubscribedClients.Count);
            SubscribedHidClientsChanged?.Invoke(sender.SubscribedClients);
            try
            {
                var readArgs = (GattReadRequestedEventArgs)args;
                // The deferral keeps the read open across the await until Complete is called.
                var deferral = readArgs.GetDeferral();
                var request = await readArgs.GetRequestAsync();
                request.RespondWithValue(m_lastSentKeyboardReportValue.AsBuffer());
                deferral.Complete();
            }
            catch (Exception e)
            {
                LogUtil.WriteLog("Failed to handle read of keyboard report due to: " + e.Message);
            }
        }

        /// <summary>
        /// Sends one keyboard report to the chosen host. The order of guards matters: the null
        /// check must precede the subscriber count, which would otherwise throw. Being async void,
        /// callers cannot await it and failures are only logged.
        /// </summary>
        public async void SendKeybd(long uniqueId, int eventType, int keycode, int meta)
        {
            LogUtil.WriteLog("SendKeybd Start");
            try
            {
                if (m_hidKeyboardReport == null)
                {
                    return;
                }
                if (m_hidKeyboardReport.SubscribedClients.Count() == 0)
                {
                    return;
                }

                if (!m_initializationFinished)
                {
                    LogUtil.WriteLog("not init");
                    return;
                }
                if (!m_isSupport)
                {
                    LogUtil.WriteLog("not support");
                    return;
                }
                // Only the low byte of each argument is kept: keycode 0x1234 becomes 0x34 and meta
                // 256 becomes 0.
                byte[] buffer = KeybdEvent.CreateKeybdEvent((byte)(eventType & 0xff), (byte)(keycode & 0xff), (byte)(meta & 0xff));

                // If no subscription event has picked a host yet, the first subscriber becomes the
                // target; the guard above ensures there is at least one.
                if (m_currentDeviceId.Equals(""))
                {
                    m_currentDeviceId = m_hidKeyboardReport.SubscribedClients[0].Session.DeviceId.Id;
                }

                foreach (var client in m_hidKeyboardReport.SubscribedClients)
                {

                    // Subscribers with any other device id are skipped, so only one host gets the
                    // report even if several are subscribed.
                    if (client.Session.DeviceId.Id != m_currentDeviceId)
                    {
                        continue;
                    }

                    await m_hidKeyboardReport.NotifyValueAsync(
                        buffer.AsBuffer(),
                        client);
                }

            }
            catch (Exception e) 
            {
                LogUtil.WriteLog("SendKeybd Failed to change the key state due to: " + e.Message);
                return;
            }
        }

        /// <summary>
        /// Sends a press report followed about 10 ms later by a release report. The press goes
        /// straight to the first subscriber, while the release goes only to clients matching
        /// m_currentDeviceId, which is latched after the press.
        /// </summary>
        public async void SendButton(long uniqueId, int eventType, int keycode)
        {
            LogUtil.WriteLog("SendButton start");
            try
            {
                if (m_hidKeyboardReport == null)
                {
                    return;
                }
                if (m_hidKeyboardReport.SubscribedClients.Count() == 0)
                {
                    return;
                }

                if(!m_initializationFinished)
                {
                    return;
                }

                if (!m_isSupport)
                {
                    return;
                }

                byte[] buffer = null;
                // Builder choice: device type 2 always uses CreateButtonEvent2; other types use
                // CreateButtonEvent2 only when eventType is 0x0d and CreateButtonEvent1 otherwise.
                if (m_deviceType == 2)
                {
                    buffer = ButtonEvent.CreateButtonEvent2((byte)(eventType & 0xff), (byte)(keycode & 0xff), 0);
                }
                else
                {
                    if (eventType == 0x0d)
                    {
                        buffer = ButtonEvent.CreateButtonEvent2((byte)(eventType & 0xff), (byte)(keycode & 0xff), 0);
                    }
                    else
                    {
                        buffer = ButtonEvent.CreateButtonEvent1((byte)(eventType & 0xff), (byte)(keycode & 0xff), 0);
                    }
                }
               


                await m_hidKeyboardReport.NotifyValueAsync(
                   buffer.AsBuffer(),
                   m_hidKeyboardReport.SubscribedClients[0]);


                // Gap between press and release so the two reports reach the host as separate
                // events.
                await Task.Delay(10);

                // The release is built by the same rule as the press, with zero type and code, so
                // it uses the same report format as the press it ends.
                if (m_deviceType == 2)
                {
                    buffer = ButtonEvent.CreateButtonEvent2(0x00, 0x00, 0);
                }
                else
                {
                    if (eventType == 0x0d)
                    {
                        buffer = ButtonEvent.CreateButtonEvent2(0x00, 0x00, 0);
                    }
                    else
                    {
                        buffer = ButtonEvent.CreateButtonEvent1(0x00, 0x00, 0);
                    }
                }


                if (m_currentDeviceId.Equals(""))
                {
                    m_currentDeviceId = m_hidKeyboardReport.SubscribedClients[0].Session.DeviceId.Id;
                }
                foreach (var client in m_hidKeyboardReport.SubscribedClients)
                {
                    if (client.Session.DeviceId.Id != m_currentDeviceId)
                    {
                        continue;
                    }
                    await m_hidKeyboardReport.NotifyValueAsync(
                        buffer.AsBuffer(),
                        client);
                }
            }
            catch (Exception e)
            {
                LogUtil.WriteLog("SendButton Failed to change the key state due to: " + e.Message);
            }
        }

        /// <summary>
        /// Rejects negative sizes but accepts zero. Device type 1 builds the report from width,
        /// height and rotation only; other types also pass devWidth and devHeight. Defaults
        /// describe a 1080 by 1920 portrait area.
        /// </summary>
        public async void SendMouse(UInt64 uniqueId, int stateType, int x, int y, int width = 1080, int height = 1920, int devWidth = 1080, int devHeight = 1920, int rotateState = 0)
        {
           
            try
            {
                if (m_hidKeyboardReport == null)
                {
                    return;
                }
                if (m_hidKeyboardReport.SubscribedClients.Count() == 0)
                {
                    return;
                }

                if (!m_initializationFinished)
                {
                    return;
                }

                if (!m_isSupport)
                {
                    return;
                }

                if (width < 0 || height < 0 || devHeight < 0 || devWidth < 0)
                {
                    return;
                }

                // Logs every input value before the report is built.
                LogUtil.WriteLog("input x=" + x + ",y=" + y + ",width = " + width + ",height = " + height + ",devWidth = " + devWidth + ",devHeight =" + devHeight + ",rotate = " + rotateState);

                byte[] buffer = null;
                if (m_deviceType == 1)
                {
                    buffer = MouseEvent.CreateMouseEvent1(stateType, x, y, width, height,  rotateState);
                }
                else
                {
                    buffer = MouseEvent.CreateMouseEvent2(stateType, x, y, width, height, devWidth, devHeight, rotateState);
                }


                if (m_currentDeviceId.Equals(""))
                {
                    m_currentDeviceId = m_hidKeyboardReport.SubscribedClients[0].Session.DeviceId.Id;
                }
                // Same single-host filter as SendKeybd: only the client whose id matches
                // m_currentDeviceId is notified.
                foreach (var client in m_hidKeyboardReport.SubscribedClients)
                {
                    if (client.Session.DeviceId.Id != m_currentDeviceId)
                    {
                        continue;
                    }
                    await m_hidKeyboardReport.NotifyValueAsync(
                        buffer.AsBuffer(),
                        client);
                }

                Task.Delay(10);
            }
            catch (Exception e)
            {
                LogUtil.WriteLog("SendMouse Failed to change the key state due to: " + e.Message);
            }
        }

        /// <summary>
        /// Same guards and host selection as SendMouse, but always uses TouchEvent.CreateTouchEvent
        /// whatever the device type; devWidth and devHeight only take part in the sign check.
        /// </summary>
        public async void SendTouch(UInt64 uniqueId, int stateType, int x, int y, int width = 1080, int height = 1920, int devWidth = 1080, int devHeight = 1920, int rotateState = 0)
        {
            try
            {
                if (m_hidKeyboardReport == null)
                {
                    return;
                }

                if (m_hidKeyboardReport.SubscribedClients.Count() == 0)
                {
                    return;
                }

                if (!m_initializationFinished)
                {
                    return;
                }

                if (!m_isSupport)
                {
                    return;
                }


                if (width < 0 || height < 0 || devHeight < 0 || devWidth < 0)
                {
                    return;
                }

                byte[] buffer = null;
                buffer = TouchEvent.CreateTouchEvent(stateType, x, y, width, height,  rotateState);


                // Picks the first subscriber as the target when no host has been chosen yet.
                if (m_currentDeviceId.Equals(""))
                {
                    m_currentDeviceId = m_hidKeyboardReport.SubscribedClients[0].Session.DeviceId.Id;
                }
                foreach (var client in m_hidKeyboardReport.SubscribedClients)
                {
                    if (client.Session.DeviceId.Id != m_currentDeviceId)
                    {
                        continue;
                    }
                    await m_hidKeyboardReport.NotifyValueAsync(
                        buffer.AsBuffer(),
                        client);
                }
            }
            catch (Exception e)
            {
                LogUtil.WriteLog("SendMouse Failed to change the key state due to: " + e.Message);
            }
        }

        /// <summary>
        /// Sends a nine-byte report with REPORT_ID_KEYBD first and 0x0D in the fourth byte to the
        /// first subscriber, then about 1 ms later an all-zero report with the same id to the same
        /// client. It checks only m_initializationFinished, not the subscriber count.
        /// </summary>
        private async void ChangeKeyState()
        {
            if (!m_initializationFinished)
            {
                return;
            }

            // The array length must be a constant equal to the nine initializers listed, so
            // HidReportDesc.DATA_LEN_KEYBD is 9 here.
            byte[] KeyDownState = new byte[HidReportDesc.DATA_LEN_KEYBD] { HidReportDesc.REPORT_ID_KEYBD, 0x00, 0x00, 0x0D, 0x00, 0x00, 0x00, 0x00, 0x00 };

            await m_hidKeyboardReport.NotifyValueAsync(
                KeyDownState.AsBuffer(),
                m_hidKeyboardReport.SubscribedClients[0]);

            await Task.Delay(1);

            /* KeyState Clean */
            KeyDownState[0] = HidReportDesc.REPORT_ID_KEYBD;
            KeyDownState[1] = 0x00;
            KeyDownState[2] = 0x00;
            KeyDownState[3] = 0x00;
            KeyDownState[4] = 0x00;
            KeyDownState[5] = 0x00;
            KeyDownState[6] = 0x00;
            KeyDownState[7] = 0x00;
            KeyDownState[8] = 0x00;
            await m_hidKeyboardReport.NotifyValueAsync(
                KeyDownState.AsBuffer(),
                m_hidKeyboardReport.SubscribedClients[0]);
        }
    }
}
