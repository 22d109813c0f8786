// Stand-in for the Windows Runtime host name list (Windows.Networking.Connectivity.NetworkInformation).
using System.Collections.Generic;
using System.Net;

namespace Windows.Networking
{
    public sealed class HostName
    {
        public HostName(string hostName)
        {
            DisplayName = hostName;
        }

        public string DisplayName { get; }
    }
}

namespace Windows.Networking.Connectivity
{
    public static class NetworkInformation
    {
        public static IReadOnlyList<HostName> GetHostNames()
        {
            // Only the computer's name is given, whereas Windows also lists its IP addresses.
            return new[] { new HostName(Dns.GetHostName()) };
        }
    }
}
