// Stand-in for the Windows Runtime Bluetooth radio (Windows.Devices.Bluetooth): a default adapter that supports the peripheral role.
using System;
using System.Threading.Tasks;

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothError
    {
        Success = 0,
    }

    public sealed class BluetoothAdapter
    {
        /// <summary>
        /// The stand-in radio can always act as a GATT server.
        /// </summary>
        public bool IsPeripheralRoleSupported { get; } = true;

        public static Task<BluetoothAdapter> GetDefaultAsync()
        {
            return Task.FromResult(new BluetoothAdapter());
        }
    }

    public static class BluetoothUuidHelper
    {
        /// <summary>
        /// Puts a 16- or 32-bit SIG id onto the Bluetooth base UUID 0000xxxx-0000-1000-8000-00805F9B34FB.
        /// </summary>
        public static Guid FromShortId(uint shortId)
        {
            return new Guid(shortId, 0x0000, 0x1000, 0x80, 0x00, 0x00, 0x80, 0x5F, 0x9B, 0x34, 0xFB);
        }
    }

    public sealed class BluetoothDeviceId
    {
        public BluetoothDeviceId(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
