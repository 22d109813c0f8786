/*
 * Wraps Windows Forms clipboard access so that errors are logged rather than thrown, and callers
 * get an empty string or false instead.
 */
namespace Zenvitor.ZenbeVex
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public static class ClipboardHelper
    {
        private const int BITMAPFILEHEADER_LENGTH = 14;

        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(ClipboardHelper));

        /// <summary>
        /// 获取剪贴板文本内容
        /// </summary>
        public static string GetStrFromClipbaord()
        {
            // Clipboard access can fail, for example when another process holds the clipboard. The
            // error is logged and the method falls through to return an empty string, the same
            // value as when no Unicode text is present.
            try
            {
                if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
                {
                    return Clipboard.GetText(TextDataFormat.UnicodeText);
                }
            }
            catch (Exception err)
            {
                log.ErrorFormat("Error in getting text from clipboard, {0}.", err.Message);
            }
         
            return "";
        }


        /// <summary>
        /// Returns false both for a null image and for a clipboard failure. Only a completed
        /// SetImage returns true.
        /// </summary>
        public static bool SetImageToClipboard(Bitmap image)
        {
            try
            {
                if (image != null)
                {
                    Clipboard.SetImage(image);
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error("Error creating DIB for the Clipboard, " + ex.Message);
            }

            return false;
        }
    }
}
