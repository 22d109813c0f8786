using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// Settings pages, each shown in a plain form as SettingPanel shows it over its menu
    /// (ScreenTests opens pages from the menu): an option changed on a page is kept in Config.ini,
    /// a members-only option stays off while the copy is unpaid, and shortcuts are set, refused on
    /// a conflict and reset. The pages are not opened through the panel here: under Mono a page
    /// made visible on a panel already shown is loaded twice (Mono's CreateControl runs OnLoad
    /// from the WM_SHOWWINDOW it sends while creating the handle, then once more), which adds
    /// the hotkey rows twice.
    /// </summary>
    [Collection(ScreenCollection.Name)]
    public class SettingsScreenTests
    {
        private static readonly string configIni = Path.Combine(AppSettings.UserAppDataPath, "Config.ini");

        private static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Descendants(child))
                {
                    yield return grandChild;
                }
            }
        }

        /// <summary>
        /// Display page: the auto-fullscreen option is for members, so it is disabled for an
        /// unpaid copy; a click on "stretch in full screen" changes the setting (SettingsTests
        /// follows settings into Config.ini). Under Mono the page's LoadConfigs stops at the AirPlay
        /// resolution list, whose change handler names AppleMirrorContentForm (a WPF-holding
        /// form); the two options come before it.
        /// </summary>
        [Fact]
        public void DisplayPageKeepsChangedOptionAndRefusesMembersOption()
        {
            ScreenTests.UseProgramLanguage();
            var page = new SettingSubPanelDisplay();
            using (var loadFailures = new ThreadExceptions())
            using (ScreenTests.Host(page))
            {
                loadFailures.AssertOnlyWpfMissing();
                Assert.False(ScreenTests.Find<CustomCheckBox>(page, "chkFullscreen").Enabled);

                bool before = AppSettings.FullscreenForceShow;
                ScreenTests.Raise(ScreenTests.Find<CustomCheckBox>(page, "chkFullscreenStretch"), "OnClick", EventArgs.Empty);
                Assert.Equal(!before, AppSettings.FullscreenForceShow);
            }
        }

        /// <summary>
        /// Hotkey page: a double-click on the screenshot box starts recording; a shortcut another
        /// action holds is refused with the conflict label, a free one is taken into the hotkey
        /// table and AppSettings (and so into Config.ini); the reset link, once confirmed, brings
        /// the defaults back. Under Mono HotKeyInputCtrl.OnLoad stops at HotkeyHelper.RegHotKey,
        /// which names AppMainForm (a WPF-holding form), before it wires the box's PreviewKeyDown
        /// handler, so the key presses are handed to that handler here.
        /// </summary>
        [Fact]
        public void HotkeyPageSetsShortcutRefusesConflictAndResets()
        {
            ScreenTests.UseProgramLanguage();
            AppSettings.HotkeyScreenshot = "Ctrl+Q";
            AppSettings.HotkeyWhiteBoard = "Ctrl+B";
            HotkeyHelper.LoadHotkeys();

            var page = new SettingSubPanelHotKey();
            using (var loadFailures = new ThreadExceptions())
            using (ScreenTests.Host(page))
            {
                Func<HotKeyInputCtrl> screenshotInput = () => Descendants(page).OfType<HotKeyInputCtrl>().Single(c => c.LangKey == "HotkeyScreenshot");
                var input = screenshotInput();
                var box = ScreenTests.Find<TextBox>(input, "txtHotKeyInput");
                Assert.Equal("Ctrl+Q", box.Text);

                MethodInfo keyDown = typeof(HotKeyInputCtrl).GetMethod("TxtHotKeyInput_PreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                ScreenTests.Raise(box, "OnDoubleClick", EventArgs.Empty);
                box.Focus();
                ScreenTests.PumpUntil(() => box.Focused);

                keyDown.Invoke(input, new object[] { box, new PreviewKeyDownEventArgs(Keys.Control | Keys.B) });
                Assert.True(ScreenTests.Find<Label>(input, "lblInvalid").Visible);
                Assert.Equal("Ctrl+Q", AppSettings.HotkeyScreenshot);

                keyDown.Invoke(input, new object[] { box, new PreviewKeyDownEventArgs(Keys.Control | Keys.Shift | Keys.Q) });
                Assert.False(ScreenTests.Find<Label>(input, "lblInvalid").Visible);
                Assert.Equal("Ctrl+Shift+Q", AppSettings.HotkeyScreenshot);
                Assert.Equal(HotkeyAction.Screenshot, HotkeyHelper.CheckKey(new KeyEventArgs(Keys.Control | Keys.Shift | Keys.Q)));
                AppSettings.Save();
                Assert.Contains("Screenshot=Ctrl+Shift+Q", File.ReadAllLines(configIni));

                var confirmed = ScreenTests.WhenOpen<MessageBoxForm>(prompt =>
                {
                    Assert.Equal(LangEx.Get("HotKeysResetTip"), ScreenTests.Find<Label>(prompt, "lblMessage").Text);
                    ScreenTests.Raise(ScreenTests.Find<RoundButton>(prompt, "btnOk"), "OnClick", EventArgs.Empty);
                });
                var reset = ScreenTests.Find<LinkLabel>(page, "linkLblReset");
                ScreenTests.Raise(reset, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(reset.Links[0]));
                confirmed();

                Assert.Equal("Ctrl+Q", AppSettings.HotkeyScreenshot);
                Assert.Equal(HotkeyAction.Screenshot, HotkeyHelper.CheckKey("Ctrl+Q"));
                Assert.Equal("Ctrl+Q", ScreenTests.Find<TextBox>(screenshotInput(), "txtHotKeyInput").Text);
                loadFailures.AssertOnlyWpfMissing();
            }
            AppSettings.Save();
        }
    }
}
