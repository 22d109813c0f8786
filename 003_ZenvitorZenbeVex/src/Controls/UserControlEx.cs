using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// Base of the program's own user controls. It adds nothing to UserControl: each control sets
    /// its own paint styles (DisableMaskCtrl, for one, must not be double-buffered).
    /// </summary>
    public class UserControlEx : UserControl
    {
    }
}
