using System.IO;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Tells where a screenshot went: the clipboard, or a file whose folder a click opens. It hides
    /// after a short delay (not while the mouse is over it) and is shown again for the next
    /// screenshot.
    /// </summary>
    public class ScreenshotTipForm : FullscreenTipForm
    {
        private bool toClipboard;
        private string filePath = "";

        public ScreenshotTipForm()
            : base("CopiedToClipboard")
        {
            NotHideMouseHover = true;
            Cursor = Cursors.Hand;
        }

        public bool ToClipboard
        {
            get { return toClipboard; }
            set
            {
                toClipboard = value;
                UpdateTipText();
            }
        }

        public string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value ?? "";
                UpdateTipText();
            }
        }

        protected override bool CloseWhenHidden => false;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!toClipboard && File.Exists(filePath))
            {
                FileDirectoryHelper.OpenDirectory(Path.GetDirectoryName(filePath), filePath);
            }
            Hide();
        }

        private void UpdateTipText()
        {
            TipText = toClipboard ? LangEx.Get("CopiedToClipboard") : LangEx.Get("ScreenshotSaved") + " " + Path.GetFileName(filePath);
        }
    }
}
