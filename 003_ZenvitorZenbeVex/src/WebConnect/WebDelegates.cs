namespace Zenvitor.ZenbeVex.WebConnect
{
    /// <summary>A mirror data link's state ("Opened", "Closed") for the window that shows it.</summary>
    public delegate void WebMiraMessageEventHanler(string message, WebMiraData wmd);

    /// <summary>A channel message from a phone: the channel's ip:port, the phone's name, the message and its value.</summary>
    public delegate void WebMessageReceivedEventHandler(string ipPort, string deviceName, string message, string value);

    public delegate void WebImageReceivedEventHandler(WebImageReceivedEventArgs args);

    /// <summary>A call, SMS or notification from a phone: the channel's ip:port, the phone's name and the message.</summary>
    public delegate void WebPhoneMessageReceivedEventHandler(string ipPort, string deviceName, WebPhoneMessage message);

    /// <summary>A phone asks to mirror (or cancels asking): its name and its channel's ip:port.</summary>
    public delegate void WebRequestMirrorToHandler(string deviceName, string channelIpPort, bool cancelled);

    /// <summary>Whether one more cast may open a window.</summary>
    public delegate bool WebMiraNewCastAllowedHandler();
}
