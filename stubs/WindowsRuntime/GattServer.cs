// Stand-in for the Windows Runtime GATT server (Windows.Devices.Bluetooth.GenericAttributeProfile): it keeps the services
// and characteristics it is given, lets a test act as a subscribing client, and keeps every value notified to that client.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    [Flags]
    public enum GattCharacteristicProperties : uint
    {
        Read = 2,
        WriteWithoutResponse = 4,
        Write = 8,
        Notify = 16,
    }

    /// <summary>
    /// Windows also has AuthenticationRequired (1) and EncryptionAndAuthenticationRequired (3),
    /// which this stub leaves out.
    /// </summary>
    public enum GattProtectionLevel
    {
        Plain = 0,
        EncryptionRequired = 2,
    }

    public enum GattServiceProviderAdvertisementStatus
    {
        Created = 0,
        Stopped = 1,
        Started = 2,
        Aborted = 3,
    }

    public static class GattServiceUuids
    {
        public static Guid HumanInterfaceDevice { get; } = BluetoothUuidHelper.FromShortId(0x1812);
    }

    public static class GattCharacteristicUuids
    {
        public static Guid HidInformation { get; } = BluetoothUuidHelper.FromShortId(0x2A4A);
        public static Guid ReportMap { get; } = BluetoothUuidHelper.FromShortId(0x2A4B);
        public static Guid HidControlPoint { get; } = BluetoothUuidHelper.FromShortId(0x2A4C);
        public static Guid Report { get; } = BluetoothUuidHelper.FromShortId(0x2A4D);
    }

    public sealed class GattLocalCharacteristicParameters
    {
        public GattCharacteristicProperties CharacteristicProperties { get; set; }
        public GattProtectionLevel ReadProtectionLevel { get; set; }
        public GattProtectionLevel WriteProtectionLevel { get; set; }
        public IBuffer StaticValue { get; set; }
    }

    public sealed class GattLocalDescriptorParameters
    {
        public GattProtectionLevel ReadProtectionLevel { get; set; }
        public IBuffer StaticValue { get; set; }
    }

    public sealed class GattServiceProviderAdvertisingParameters
    {
        public bool IsDiscoverable { get; set; }
        public bool IsConnectable { get; set; }
    }

    public sealed class GattServiceProviderResult
    {
        public BluetoothError Error { get; internal set; }
        public GattServiceProvider ServiceProvider { get; internal set; }
    }

    public sealed class GattLocalCharacteristicResult
    {
        public BluetoothError Error { get; internal set; }
        public GattLocalCharacteristic Characteristic { get; internal set; }
    }

    public sealed class GattLocalDescriptorResult
    {
        public BluetoothError Error { get; internal set; }
        public GattLocalDescriptor Descriptor { get; internal set; }
    }

    public sealed class GattServiceProviderAdvertisementStatusChangedEventArgs
    {
        public GattServiceProviderAdvertisementStatus Status { get; internal set; }
    }

    public sealed class GattServiceProvider
    {
        private static readonly List<GattServiceProvider> s_advertising = new List<GattServiceProvider>();

        private GattServiceProvider()
        {
            Service = new GattLocalService();
        }

        /// <summary>
        /// Stand-in only: the providers the radio advertises now, oldest first, as a central sees them.
        /// </summary>
        public static IReadOnlyList<GattServiceProvider> Advertising
        {
            get
            {
                lock (s_advertising)
                {
                    return s_advertising.ToArray();
                }
            }
        }

        public GattLocalService Service { get; }
        public GattServiceProviderAdvertisementStatus AdvertisementStatus { get; private set; }
        public event TypedEventHandler<GattServiceProvider, GattServiceProviderAdvertisementStatusChangedEventArgs> AdvertisementStatusChanged;

        /// <summary>
        /// Ignores serviceUuid and always succeeds, whereas in Windows the service takes that UUID
        /// and the result can carry an error such as RadioNotAvailable.
        /// </summary>
        public static Task<GattServiceProviderResult> CreateAsync(Guid serviceUuid)
        {
            return Task.FromResult(new GattServiceProviderResult { Error = BluetoothError.Success, ServiceProvider = new GattServiceProvider() });
        }

        /// <summary>
        /// The parameters are ignored, whereas Windows advertises as IsDiscoverable and
        /// IsConnectable say.
        /// </summary>
        public void StartAdvertising(GattServiceProviderAdvertisingParameters parameters)
        {
            lock (s_advertising)
            {
                s_advertising.Remove(this);
                s_advertising.Add(this);
            }
            SetStatus(GattServiceProviderAdvertisementStatus.Started);
        }

        public void StopAdvertising()
        {
            lock (s_advertising)
            {
                s_advertising.Remove(this);
            }
            SetStatus(GattServiceProviderAdvertisementStatus.Stopped);
        }

        private void SetStatus(GattServiceProviderAdvertisementStatus status)
        {
            AdvertisementStatus = status;
            AdvertisementStatusChanged?.Invoke(this, new GattServiceProviderAdvertisementStatusChangedEventArgs { Status = status });
        }
    }

    public sealed class GattLocalService
    {
        private readonly List<GattLocalCharacteristic> m_characteristics = new List<GattLocalCharacteristic>();

        public IReadOnlyList<GattLocalCharacteristic> Characteristics
        {
            get
            {
                lock (m_characteristics)
                {
                    return m_characteristics.ToArray();
                }
            }
        }

        /// <summary>
        /// The parameters are not kept, so the properties, protection levels and static value that
        /// Windows exposes on the characteristic are lost.
        /// </summary>
        public Task<GattLocalCharacteristicResult> CreateCharacteristicAsync(Guid characteristicUuid, GattLocalCharacteristicParameters parameters)
        {
            var characteristic = new GattLocalCharacteristic(characteristicUuid);
            lock (m_characteristics)
            {
                m_characteristics.Add(characteristic);
            }
            return Task.FromResult(new GattLocalCharacteristicResult { Error = BluetoothError.Success, Characteristic = characteristic });
        }
    }

    public sealed class GattLocalCharacteristic
    {
        private readonly List<GattSubscribedClient> m_subscribedClients = new List<GattSubscribedClient>();

        internal GattLocalCharacteristic(Guid uuid)
        {
            Uuid = uuid;
        }

        public Guid Uuid { get; }

        /// <summary>
        /// A snapshot, like the real view: later subscriptions do not change a list already taken.
        /// </summary>
        public IReadOnlyList<GattSubscribedClient> SubscribedClients
        {
            get
            {
                lock (m_subscribedClients)
                {
                    return m_subscribedClients.ToArray();
                }
            }
        }

        public event TypedEventHandler<GattLocalCharacteristic, object> SubscribedClientsChanged;
#pragma warning disable CS0067 // raised only by a real central's read or write
        public event TypedEventHandler<GattLocalCharacteristic, GattReadRequestedEventArgs> ReadRequested;
        public event TypedEventHandler<GattLocalCharacteristic, GattWriteRequestedEventArgs> WriteRequested;
#pragma warning restore CS0067

        /// <summary>
        /// The descriptor is neither kept on the characteristic nor given the parameters, whereas
        /// Windows adds it to the characteristic's Descriptors.
        /// </summary>
        public Task<GattLocalDescriptorResult> CreateDescriptorAsync(Guid descriptorUuid, GattLocalDescriptorParameters parameters)
        {
            return Task.FromResult(new GattLocalDescriptorResult { Error = BluetoothError.Success, Descriptor = new GattLocalDescriptor() });
        }

        /// <summary>
        /// Windows returns a GattClientNotificationResult for the client, whereas this returns a
        /// plain completed task and records the value even for a client that never subscribed.
        /// </summary>
        public Task NotifyValueAsync(IBuffer value, GattSubscribedClient subscribedClient)
        {
            subscribedClient.Receive(value.ToArray());
            return Task.CompletedTask;
        }

        /// <summary>
        /// Stand-in only: a central with this device id subscribes to notifications.
        /// </summary>
        public GattSubscribedClient AddSubscribedClient(string deviceId)
        {
            var client = new GattSubscribedClient(deviceId);
            lock (m_subscribedClients)
            {
                m_subscribedClients.Add(client);
            }
            SubscribedClientsChanged?.Invoke(this, null);
            return client;
        }
    }

    public sealed class GattLocalDescriptor
    {
    }

    public sealed class GattSession
    {
        internal GattSession(BluetoothDeviceId deviceId)
        {
            DeviceId = deviceId;
        }

        public BluetoothDeviceId DeviceId { get; }
    }

    public sealed class GattSubscribedClient
    {
        private readonly List<byte[]> m_notifiedValues = new List<byte[]>();

        internal GattSubscribedClient(string deviceId)
        {
            Session = new GattSession(new BluetoothDeviceId(deviceId));
        }

        public GattSession Session { get; }

        /// <summary>
        /// Stand-in only: every value notified to this client, in order.
        /// </summary>
        public IReadOnlyList<byte[]> NotifiedValues
        {
            get
            {
                lock (m_notifiedValues)
                {
                    return m_notifiedValues.ToArray();
                }
            }
        }

        internal void Receive(byte[] value)
        {
            lock (m_notifiedValues)
            {
                m_notifiedValues.Add(value);
            }
        }
    }

    public sealed class GattReadRequest
    {
        /// <summary>
        /// Does nothing, whereas Windows sends the value back to the reading central.
        /// </summary>
        public void RespondWithValue(IBuffer value)
        {
        }
    }

    public sealed class GattReadRequestedEventArgs
    {
        public Deferral GetDeferral()
        {
            return new Deferral();
        }

        public Task<GattReadRequest> GetRequestAsync()
        {
            return Task.FromResult(new GattReadRequest());
        }
    }

    /// <summary>
    /// Has none of the Value, Offset or Respond members that Windows gives a write request.
    /// </summary>
    public sealed class GattWriteRequest
    {
    }

    public sealed class GattWriteRequestedEventArgs
    {
        public Deferral GetDeferral()
        {
            return new Deferral();
        }

        public Task<GattWriteRequest> GetRequestAsync()
        {
            return Task.FromResult(new GattWriteRequest());
        }
    }
}
