using System;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// A form whose pop-ups must close when its state changes under them, for example when the
    /// phone screen goes off or the cast ends. The pop-ups it passes itself to listen for this.
    /// </summary>
    public interface INotifyClosePopup
    {
        event EventHandler NotifyClosePopup;
    }
}
