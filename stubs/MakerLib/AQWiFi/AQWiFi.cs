// Stand-in for the Wi-Fi hotspot driver library (AQWiFi): this machine has no hotspot device, so starting one is not supported; EasyTcp sends for real.
using System;
using System.Net.Sockets;
using System.Text;

namespace AQWiFi
{
    public enum WiFiHotspotState
    {
        Stopped,
        Starting,
        Running,
        Stopping,
        Errored,
    }

    public static class Programd
    {
        public static bool IsSupported()
        {
            return false;
        }

        /// <summary>
        /// The hotspot's name and password as JSON; empty because none can be started here.
        /// </summary>
        public static string StartWifi()
        {
            return "";
        }

        public static bool StopWifi()
        {
            return false;
        }

        public static string GetWifiLog()
        {
            return "Wi-Fi hotspot not supported on this machine.";
        }
    }

    /// <summary>
    /// Sends one text message over TCP.
    /// </summary>
    public class EasyTcp
    {
        public bool SendData(string data, string host, int port)
        {
            try
            {
                using (var client = new TcpClient(host, port))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(data);
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
