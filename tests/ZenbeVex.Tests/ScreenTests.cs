using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.BaseForms;
using Zenvitor.ZenbeVex.Controls;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The content form's pages that load without WPF, each shown in a plain form under Xvfb: the
    /// settings panel, the connect page and the connection guide. The content form itself holds
    /// WPF windows, so the pages are driven the way its ShowPanel and the user drive them.
    /// </summary>
    public class ScreenTests
    {
        private static Form Host(Control page)
        {
            var form = new Form { Width = 460, Height = 660 };
            page.Dock = DockStyle.Fill;
            form.Controls.Add(page);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Lets the message loop run (timers, posted calls) until the condition holds.
        /// </summary>
        private static void PumpUntil(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static Control VisibleChild(Control parent, Type baseType)
        {
            return parent.Controls.Cast<Control>().Single(c => baseType.IsInstanceOfType(c) && c.Visible);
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
        /// Connect page: a click on the right half of the header slides to the USB tab, one on the
        /// left half back to Wi-Fi.
        /// </summary>
        [Fact]
        public void ConnectPageSwitchesBetweenWifiAndUsbTabs()
        {
            var panel = new ConnectControlPanel();
            using (Host(panel))
            {
                var usb = panel.Controls.OfType<UsbConnectCtrl>().Single();
                var wifi = panel.Controls.OfType<WifiLANConnectCtrl>().Single();
                Assert.True(wifi.Visible);
                Assert.False(usb.Visible);

                Raise(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, panel.ClientSize.Width * 3 / 4, 10, 0));
                PumpUntil(() => usb.Visible);
                Assert.True(usb.Visible);
                Assert.False(wifi.Visible);
                Assert.Equal(UsbConnectCtrl.SubIndex.Devices, usb.ShowingIndex);

                Raise(panel, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, panel.ClientSize.Width / 4, 10, 0));
                PumpUntil(() => wifi.Visible);
                Assert.True(wifi.Visible);
                Assert.False(usb.Visible);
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

        /// <summary>
        /// The mirror windows and the content form refuse a close the user asks for while
        /// DisableUserClose is set; the program closes them through DoClose.
        /// </summary>
        [Fact]
        public void DisableUserCloseRefusesCloseButNotDoClose()
        {
            var form = new BaseForm { DisableUserClose = true };
            form.Show();
            form.Close();
            Assert.False(form.IsDisposed);
            Assert.True(form.Visible);

            form.DoClose();
            Assert.True(form.IsDisposed);
        }
    }
}
