using System;

namespace Zenvitor.ZenbeVex.WPF
{
    /// <summary>
    /// Asks before the phone connection switches to direct mode: the app mode window with its own
    /// texts, its OK and Cancel under their direct-mode names.
    /// </summary>
    public class DirectModeWindow : AppModeWindow
    {
        public DirectModeWindow()
            : base("DirConnectMode", "DirectModeTip")
        {
        }

        public event EventHandler ChangedDirectModeHandle
        {
            add { ChangedAppModeHandle += value; }
            remove { ChangedAppModeHandle -= value; }
        }

        public event EventHandler CancelDirectModeHandle
        {
            add { CancelAppModeHandle += value; }
            remove { CancelAppModeHandle -= value; }
        }
    }
}
