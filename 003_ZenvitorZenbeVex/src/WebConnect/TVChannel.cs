/*
 * Channel variant for a TV that always connects to fixed port 15333 with an empty query, instead
 * of the base class's key URL.
 */
using System;
using System.Net;

namespace Zenvitor.ZenbeVex.WebConnect
{
    public class TVChannel : WebChannel
    {
        private log4net.ILog log = log4net.LogManager.GetLogger(typeof(TVChannel));

        public TVChannel(IPAddress ip)
            : base(ip, 0, 0)
        {
        }

        protected override String CreateUrl()
        {
            return String.Format("ws://{0}:15333/channel.do?", IP);
        }
    }
}
