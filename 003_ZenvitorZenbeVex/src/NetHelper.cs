/*
 * Finds the machine's local IPv4 addresses and labels them with the Wi-Fi network or adapter name
 * they belong to. GetAddressIP first rebuilds two shared static tables through InitDevices: ipList
 * holds one address per active non-loopback adapter, and ipNetworks maps each address to its
 * AdapterInfo. It falls back to a DNS lookup of the host name only when that scan finds nothing.
 * GetSSID fills in Wi-Fi names by parsing netsh output from a hidden shell. MostLikelyUsingIP
 * picks one address from such a list by private-range preference, while GetSSIDofIP reads the map
 * and so only knows addresses seen by the latest GetAddressIP call.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Diagnostics;


namespace Zenvitor.ZenbeVex
{
    internal static class NetHelper
    {
        static ILog log = LogManager.GetLogger(typeof(NetHelper));

        static Dictionary<string, AdapterInfo> ipNetworks = new Dictionary<string, AdapterInfo>();

        /// <summary>
        /// Cache of IPv4 addresses from the last scan. GetAddressIP hands out a copy, so callers
        /// cannot change this list.
        /// </summary>
        static List<IPAddress> ipList = new List<IPAddress>();
        /// <summary>
        /// 获取IP列表
        /// </summary>
        /// <returns></returns>
        public static List<IPAddress> GetAddressIP()
        {
            // InitDevices clears and refills ipList, so the cache check below sees only this
            // scan's adapters. The DNS lookup runs only when no active adapter had an IPv4
            // address.
            InitDevices();

            List<IPAddress> list = new List<IPAddress>();

            if (ipList != null && ipList.Count > 0)
            {
                list.AddRange(ipList);

                return list;
            }
            else
            {
                ipList = new List<IPAddress>();
            }

            try
            {
                // Fallback path: resolves the host's own name and keeps only IPv4 results. A
                // lookup failure is logged and leaves the list empty rather than throwing.
                IPAddress[] ipArray = Dns.GetHostEntry(Dns.GetHostName()).AddressList;//获取本机IP

                foreach (IPAddress ip in ipArray)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)//判断IP类型(IPV4\IPV6)
                    {
                        ipList.Add(ip);
                    }
                }
            }
            catch (Exception ex)
            {
                log.ErrorFormat("Error while getting ip, {0}.", ex.Message);
            }

            list.AddRange(ipList);

            return list;
        }
		
		        /// <summary>
		        /// Unlike GetAddressIP, this scans every adapter whatever its status, loopback
		        /// included, and touches no shared state. The break keeps only the first IPv4
		        /// unicast address of each adapter.
		        /// </summary>
		        public static List<IPAddress> GetAddressIP2()
        {
            List<IPAddress> list = new List<IPAddress>();
            var nics = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in nics)
            {
                var ipProperties = adapter.GetIPProperties();
                var ipAddresses = ipProperties?.UnicastAddresses;

                if (ipAddresses != null)
                {
                    foreach (var ip in ipAddresses)
                    {
                        IPAddress ipAddress = ip.Address;

                        if (ipAddress.AddressFamily == AddressFamily.InterNetwork)
                        {
                            list.Add(ipAddress);

                            break;
                        }
                    }
                }
            }
            return list;
        }
		
		        /// <summary>
        /// 最可能的Ip
        /// </summary>
        /// <param name="list">local ip address</param>
        /// <returns></returns>
        public static IPAddress MostLikelyUsingIP(List<IPAddress> list)
        {
            // Null or empty input yields IPAddress.None rather than null.
            if (list == null || list.Count == 0)
            {
                return IPAddress.None;
            }
            // Starts from the first IPv4 entry. If the list has no IPv4 entry, the loop below
            // never replaces it and the result is null.
            IPAddress ipAddress = list.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
            for (int i = 1; i < list.Count; i++)
            {
                if (list[i].AddressFamily == AddressFamily.InterNetwork)
                {

                    byte[] ips = ipAddress.GetAddressBytes();
                    byte[] ipsNew = list[i].GetAddressBytes();
                    if (ipsNew[0] == 192)
                    {
                        if (ips[0] != 192 || ipsNew[2] < ips[2])//192.168优先级高
                        {
                            ipAddress = list[i];
                        }
                    }
                    else if (ipsNew[0] == 172)
                    {
                        if (((ips[0] != 172) && (ips[0] != 192)) || (ips[0] == 172 && ipsNew[1] < ips[1]))
                        {
                            ipAddress = list[i];
                        }
                    }
                    else if (ipsNew[0] == 10)
                    {
                        if (ips[0] != 10 && ips[0] != 172 && ips[0] != 192)
                        {
                            ipAddress = list[i];
                        }
                    }
                }
            }

            return ipAddress;
        }

        public static string GetSSIDofIP(IPAddress addr)
        {
            string strIp = addr?.ToString();

            // Returns the SSID when one was parsed, otherwise the adapter name. A null address or
            // one missing from the map gives "".
            if (!string.IsNullOrEmpty(strIp) && ipNetworks.ContainsKey(strIp))
            {
                AdapterInfo info = ipNetworks[strIp];

                return string.IsNullOrEmpty(info.SSID) ? info.Name : info.SSID;
            }

            return "";
        }

        /// <summary>
        /// 初始化网络适配器
        /// </summary>
        private static void InitDevices()
        {
            // Both tables are rebuilt from scratch, so adapters that have gone down drop out.
            ipList.Clear();
            ipNetworks.Clear();

            List<AdapterInfo> wifis = new List<AdapterInfo>();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Only adapters that are up and whose name does not begin with "Loopback" are
                // considered.
                if (adapter.OperationalStatus != OperationalStatus.Up || adapter.Name.StartsWith("Loopback"))
                {
                    continue;
                }

                var ipProperties = adapter.GetIPProperties();
                var ipAddresses = ipProperties?.UnicastAddresses;

                if (ipAddresses == null)
                {
                    continue;
                }

                // Only the first IPv4 unicast address of each adapter is recorded. Adapters with
                // only IPv6 addresses are skipped.
                IPAddress ipAddress = ipAddresses.FirstOrDefault(ip => ip.Address.AddressFamily == AddressFamily.InterNetwork)?.Address;

                if (ipAddress == null)
                {
                    continue;
                }

                ipList.Add(ipAddress);

                AdapterInfo info = new AdapterInfo()
                {
                    Name = adapter.Name,
                    ID = adapter.Id,
                    IP = ipAddress,
                };

                // A second adapter with the same address text overwrites the earlier map entry,
                // while ipList keeps both.
                ipNetworks[ipAddress.ToString()] = info;

                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Wireless80211)
                {
                    wifis.Add(info);
                }
            }

            if (wifis.Count > 0)
            {
                try
                {
                    // SSID failures are logged and do not stop the scan. Those adapters keep a
                    // null SSID, and GetSSIDofIP then falls back to their name.
                    GetSSID(wifis);
                }
                catch(Exception ex)
                {
                    log.Error($"Error in getting SSID: {ex.Message}");
                }
            }

            foreach(AdapterInfo info in ipNetworks.Values)
            {
                log.Info(info.ToString());
            }
        }

        private static void GetSSID(List<AdapterInfo> wifiInterfaces)
        {
            if (wifiInterfaces == null || wifiInterfaces.Count == 0)
            {
                return;
            }

            string result;
            using (Process process = new Process())
            {
                process.StartInfo.FileName = "cmd.exe";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // The trailing exit makes the shell terminate, which ends its output stream so
                // that ReadToEnd below can return.
                process.StandardInput.WriteLine("netsh wlan show interface");
                process.StandardInput.WriteLine("exit");

                result = process.StandardOutput.ReadToEnd();
            }
            log.Debug(result);

            // If the output contains no "SSID" text at all, every SSID stays unset.
            if (result.Contains("SSID") == false)
            {
                return;
            }

            AdapterInfo curInfo = null;

            // Splitting on "\n" leaves a trailing "\r" on each line, which Trim removes. Each GUID
            // line selects the adapter that later SSID or profile lines apply to. Lines before any
            // matching GUID are ignored because curInfo is still null.
            foreach (string str in result.Split("\n".ToCharArray()))
            {
                string trimStr = str.Trim();

                if (trimStr.StartsWith("GUID") && trimStr.Contains(":"))
                {
                    int pos = trimStr.IndexOf(':');

                    // This guard skips lines with nothing after the colon.
                    if (pos < trimStr.Length - 1)
                    {
                        // The text after the colon is lower-cased and wrapped in braces so it can
                        // be compared with the lower-cased adapter Id.
                        string guid = trimStr.Substring(pos + 1).Trim().ToLower();
                        guid = "{" + guid + "}";

                        curInfo = wifiInterfaces.FirstOrDefault(item => item.ID.ToLower() == guid);
                    }
                }
                else if (trimStr.StartsWith("SSID") && trimStr.Contains(":") && curInfo != null)
                {
                    int pos = trimStr.IndexOf(':');

                    // Example: in "SSID : Home" the colon is at index 5, and the substring after
                    // it trims to "Home".
                    if (pos < trimStr.Length - 1)
                    {
                        curInfo.SSID = trimStr.Substring(pos + 1).Trim();
                    }
                }
                else if (trimStr.Contains("配置文件") && trimStr.Contains(":") && curInfo != null)
                {
                    int pos = trimStr.Trim().IndexOf(':');

                    if (pos < trimStr.Length - 1)
                    {
                        curInfo.SSID = trimStr.Substring(pos + 1).Trim();
                    }
                }
                else if (trimStr.Contains("Profile") && trimStr.Contains(":") && curInfo != null)
                {
                    int pos = trimStr.Trim().IndexOf(':');

                    if (pos < trimStr.Length - 1)
                    {
                        curInfo.SSID = trimStr.Substring(pos + 1).Trim();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Details of one adapter collected by InitDevices. SSID stays null unless GetSSID finds a
    /// value for it.
    /// </summary>
    internal class AdapterInfo
    {
        public string Name { get; set; }

        public string ID { get; set; }

        public IPAddress IP { get; set; }

        public string SSID { get; set; }

        public override string ToString()
        {
            // Null fields print as "null" in the log line that InitDevices writes for each
            // adapter.
            return $"Name: {Name ??"null"}; ID: {ID ?? "null"}; IP: {IP?.ToString() ?? "null"}; SSID: {SSID ?? "null"}";
        }
    }
}
