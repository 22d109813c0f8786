using System.Windows.Forms;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The shortcut table the mirror windows and the settings page read.
    /// </summary>
    public class HotkeyTests
    {
        /// <summary>
        /// An unset shortcut takes its default, which maps to its action as text and as a key
        /// press, and back to the same text.
        /// </summary>
        [Fact]
        public void ShortcutMapsToActionAndBack()
        {
            AppSettings.HotkeyWhiteBoard = "";
            HotkeyHelper.LoadHotkeys();

            Assert.Equal(HotkeyAction.WhiteBoard, HotkeyHelper.CheckKey("Ctrl+B"));
            Assert.Equal(HotkeyAction.WhiteBoard, HotkeyHelper.CheckKey(new KeyEventArgs(Keys.Control | Keys.B)));
            Assert.Equal("Ctrl+B", HotkeyHelper.GetHotkeyStr(HotkeyAction.WhiteBoard));
        }
    }
}
