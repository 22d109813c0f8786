using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.BaseForms;
using Zenvitor.ZenbeVex.Controls;
using Zenvitor.ZenbeVex.Mirror;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The screen tests that share the program's static state (settings, hotkey table, language,
    /// the single-instance prompts): they run one at a time, with no other test beside them.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ScreenCollection
    {
        public const string Name = "Screens";
    }

    /// <summary>
    /// Keeps the exceptions thrown in message handlers while it lives. Without a handler Mono
    /// prints such an exception and the thread's next modal dialogs end at once; under Mono a page
    /// whose load reaches a WPF-holding form throws so.
    /// </summary>
    internal sealed class ThreadExceptions : IDisposable
    {
        public readonly List<Exception> Caught = new List<Exception>();

        public ThreadExceptions()
        {
            Application.ThreadException += OnThreadException;
        }

        /// <summary>
        /// Every exception kept names the missing WPF assembly, so nothing else failed.
        /// </summary>
        public void AssertOnlyWpfMissing()
        {
            Assert.All(Caught, e => Assert.Contains("PresentationFramework", e.Message));
        }

        public void Dispose()
        {
            Application.ThreadException -= OnThreadException;
        }

        private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Caught.Add(e.Exception);
        }
    }

    /// <summary>
    /// The content form's pages that load without WPF, each shown in a plain form under Xvfb: the
    /// settings panel, the connect page and the connection guide. The content form itself holds
    /// WPF windows, so the pages are driven the way its ShowPanel and the user drive them.
    /// </summary>
    public class ScreenTests
    {
        internal static Form Host(Control page)
        {
            var form = new Form { Width = 460, Height = 660 };
            page.Dock = DockStyle.Fill;
            form.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            return form;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Lets the message loop run (timers, posted calls) until the condition holds or the time
        /// is up.
        /// </summary>
        internal static void PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        internal static Control VisibleChild(Control parent, Type baseType)
        {
            return parent.Controls.Cast<Control>().Single(c => baseType.IsInstanceOfType(c) && c.Visible);
        }

        /// <summary>
        /// A left click at (x, y) of the control, delivered to its own handlers.
        /// </summary>
        internal static void Click(Control control, int x, int y)
        {
            var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
            Raise(control, "OnMouseMove", e);
            Raise(control, "OnMouseDown", e);
            Raise(control, "OnMouseUp", e);
            Raise(control, "OnMouseClick", e);
        }

        /// <summary>
        /// Runs answer on the dialog of type T once it is open: a modal dialog blocks the test's
        /// thread in its own message loop, where this timer still ticks. Call the returned check
        /// after the dialog: it fails if the dialog never opened, rethrows what answer threw and
        /// fails if the answer left the dialog open (the dialog is closed then, so the test does
        /// not hang).
        /// </summary>
        internal static Action WhenOpen<T>(Action<T> answer) where T : Form
        {
            bool answered = false;
            ExceptionDispatchInfo failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (o, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (!answered && dialog != null)
                {
                    answered = true;
                    timer.Interval = 5000;
                    try
                    {
                        answer(dialog);
                    }
                    catch (Exception ex)
                    {
                        failure = ExceptionDispatchInfo.Capture(ex);
                        timer.Stop();
                        dialog.Dispose();
                    }
                }
                else if (answered && dialog != null)
                {
                    timer.Stop();
                    dialog.Dispose();
                    failure = ExceptionDispatchInfo.Capture(new Exception(typeof(T).Name + " stayed open after the answer"));
                }
            };
            timer.Start();
            return () =>
            {
                timer.Dispose();
                failure?.Throw();
                Assert.True(answered, typeof(T).Name + " did not open");
            };
        }

        /// <summary>
        /// The program's texts, as Program loads them at start (under the test runner the start
        /// folder is the runner's, so the Lang folder beside the tests is loaded).
        /// </summary>
        internal static void UseProgramLanguage()
        {
            LanguageHelper.Initilize();
            Zenvitor.CommUtilities.Lang.Init(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang"));
            LanguageHelper.ChangeLanguage("English");
        }

        /// <summary>
        /// Settings: a click on a menu row opens that page (About, the one page that loads under
        /// Mono: the others run handlers naming the WPF-holding forms as they load), About's share
        /// link opens the share page, and each page's back button returns to the menu.
        /// </summary>
        [Fact]
        public void SettingsPanelOpensPagesFromItsMenu()
        {
            var panel = new SettingPanel();
            using (Host(panel))
            {
                // Rows of 56 px follow the 84 px title band; About is the seventh row.
                Raise(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, panel.Width / 2, 84 + 6 * 56 + 28, 0));
                Application.DoEvents();
                var about = (SettingSubPanel)VisibleChild(panel, typeof(SettingSubPanel));
                Assert.IsType<SettingSubPanelAbout>(about);

                var share = Find<LinkLabel>(about, "lnkShare");
                Raise(share, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(share.Links[0]));
                var sharePage = (SettingSubPanel)VisibleChild(panel, typeof(SettingSubPanel));
                Assert.Equal(typeof(SettingSubPanel), sharePage.GetType());
                Assert.False(about.Visible);

                Raise(Find<ImageButton>(sharePage, "btnBack"), "OnClick", EventArgs.Empty);
                PumpUntil(() => !sharePage.Visible);
                Assert.Empty(panel.Controls.OfType<SettingSubPanel>().Where(p => p.Visible));
            }
        }

        /// <summary>
        /// Connect page: a click on the right half of the header slides to the USB tab, which lists
        /// the plugged phones above its USB-debugging link; one on the left half back to Wi-Fi.
        /// </summary>
        [Fact]
        public void ConnectPageSwitchesBetweenWifiAndUsbTabs()
        {
            var panel = new ConnectControlPanel();
            string[] phones = { "R58M201", "R58M202", "R58M203" };
            MirrorControl.Initialize();
            try
            {
                using (Host(panel))
                {
                    for (int i = 0; i < phones.Length; i++)
                    {
                        Assert.True(System.Threading.SpinWait.SpinUntil(() => ServiceTests.zv_mirror_add(phones[i], "SM-G973F", "127.0.0.1", 27183, 0) == 1
                            && MirrorControl.DeviceCount == i + 1, 10000));
                    }
                    var usb = panel.Controls.OfType<UsbConnectCtrl>().Single();
                    var wifi = panel.Controls.OfType<WifiLANConnectCtrl>().Single();
                    Assert.True(wifi.Visible);
                    Assert.False(usb.Visible);

                    Raise(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, panel.ClientSize.Width * 3 / 4, 10, 0));
                    PumpUntil(() => usb.Visible);
                    Assert.True(usb.Visible);
                    Assert.False(wifi.Visible);
                    Assert.Equal(UsbConnectCtrl.SubIndex.Devices, usb.ShowingIndex);
                    Assert.True(Find<LinkLabel>(usb, "lnkUsbDebugHelp").Top >= Find<DeviceListCtrl>(usb, "deviceList").Bottom);

                    Raise(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, panel.ClientSize.Width / 4, 10, 0));
                    PumpUntil(() => wifi.Visible);
                    Assert.True(wifi.Visible);
                    Assert.False(usb.Visible);
                }
            }
            finally
            {
                foreach (string phone in phones)
                {
                    ServiceTests.zv_mirror_remove(phone);
                }
            }
        }

        /// <summary>
        /// Connection guide: the TV guide opens at step 1, its "next" link shows step 2 and that
        /// page's "last" link step 1 again; choosing Android opens its first page (step 2).
        /// </summary>
        [Fact]
        public void GuidePanelStepsThroughItsPages()
        {
            var panel = new MainGuidePanel();
            using (Host(panel))
            {
                panel.ShowPage((int)BaseGuidePanel.GuideType.Tv, 1);
                var step1 = VisibleChild(panel, typeof(BaseGuidePanel));
                Assert.IsType<TvGuidePanel>(step1);

                var next = Find<LinkLabel>(step1, "lnkNextStep");
                Raise(next, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(next.Links[0]));
                var step2 = VisibleChild(panel, typeof(BaseGuidePanel));
                Assert.IsType<TvGuidePanel2>(step2);

                var last = Find<LinkLabel>(step2, "lnkLastStep");
                Raise(last, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(last.Links[0]));
                Assert.Same(step1, VisibleChild(panel, typeof(BaseGuidePanel)));

                panel.ShowPage((int)BaseGuidePanel.GuideType.Android, 1);
                Assert.IsType<AndroidGuidePanel2>(VisibleChild(panel, typeof(BaseGuidePanel)));
            }
        }
    }
}
