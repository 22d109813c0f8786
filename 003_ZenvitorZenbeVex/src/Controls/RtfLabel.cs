using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// A read-only RichTextBox used as a label whose words can have their own colour and font.
    /// </summary>
    public class RtfLabel : RichTextBox
    {
        private const int WM_SETFOCUS = 0x0007;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020E;
        private const int WM_KEYFIRST = 0x0100;
        private const int WM_KEYLAST = 0x0109;

        private bool inert;

        /// <summary>
        /// A disabled RichTextBox greys its text. This enables the control again so the colours
        /// show, and drops focus, mouse and keyboard input, so it still behaves like a label.
        /// </summary>
        public void SetDisable()
        {
            inert = true;
            ReadOnly = true;
            TabStop = false;
            Cursor = Cursors.Arrow;
            Enabled = true;
        }

        protected override void WndProc(ref Message m)
        {
            if (inert && (m.Msg == WM_SETFOCUS
                || (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST)
                || (m.Msg >= WM_KEYFIRST && m.Msg <= WM_KEYLAST)))
            {
                return;
            }
            base.WndProc(ref m);
        }
    }
}
