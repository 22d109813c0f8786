using Newtonsoft.Json;

namespace Zenvitor.ZenbeVex.Mirror.ScreenMgr
{
    /// <summary>
    /// A request to the cloud gateway: {"action": ..., "data": {...}}.
    /// </summary>
    public class RootRequestObject<TA, TD>
    {
        public TA action;
        public TD data;

        public RootRequestObject(TA action, TD data)
        {
            this.action = action;
            this.data = data;
        }
    }

    /// <summary>
    /// The data of a request that names only the channel, as the gateway names it in its replies.
    /// </summary>
    public class StopDataObject<T>
    {
        [JsonProperty("channel_name")]
        public T channel;

        public StopDataObject(T channel)
        {
            this.channel = channel;
        }
    }

    /// <summary>
    /// The data of stopNotice: the channel and the time the share lasted.
    /// </summary>
    public class StopNoticeObject<T1, T2>
    {
        [JsonProperty("channel_name")]
        public T1 channel;
        public T2 durations;

        public StopNoticeObject(T1 channel, T2 durations)
        {
            this.channel = channel;
            this.durations = durations;
        }
    }
}
