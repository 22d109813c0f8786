using Zenvitor.ZenbeVex.WPF;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// The game keyboard layout of one app, stored by GameHelper under the app's package name.
    /// </summary>
    public class KeyboardData
    {
        public KeyboardData(string appName)
        {
            AppName = appName;
        }

        /// <summary>
        /// Package name of the app, e.g. "com.tencent.tmgp.pubgmhd".
        /// </summary>
        public string AppName { get; private set; }

        public KeyboardUIData UIData { get; set; }
    }
}
