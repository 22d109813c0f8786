using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The web browser the help and guide panels show their pages in.
    /// </summary>
    public class WebBrowerEx : WebBrowser
    {
    }
}
