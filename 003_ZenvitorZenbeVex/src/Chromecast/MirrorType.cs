/*
 * Defines three mirror modes, with None as the default zero value.
 */
namespace Zenvitor.ZenbeVex.Chromecast
{
    public enum MirrorType
    {
        None,
        ChromeCast,
        WebSocket
    }
}
