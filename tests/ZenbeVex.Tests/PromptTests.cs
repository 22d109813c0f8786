using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The program's prompts, opened as their callers open them (modal over a visible window),
    /// with their texts, answered with their buttons.
    /// </summary>
    [Collection(ScreenCollection.Name)]
    public class PromptTests
    {
        private static void Press(RoundButton button)
        {
            ScreenTests.Click(button, button.Width / 2, button.Height / 2);
        }

        private static List<KeyValuePair<string, Dictionary<string, string>>> UsageEvents()
        {
            return (List<KeyValuePair<string, Dictionary<string, string>>>)typeof(BehaviorData).GetField("events", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        private static int UsageCount(string name)
        {
            int count;
            ((Dictionary<string, int>)typeof(BehaviorData).GetField("counts", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).TryGetValue(name, out count);
            return count;
        }

        /// <summary>
        /// A yes/no question shows its text and returns Yes for its button; closing it with the
        /// close box returns Cancel, which every caller takes as no.
        /// </summary>
        [Fact]
        public void MessageBoxReturnsTheAnswer()
        {
            ScreenTests.UseProgramLanguage();
            using (Form owner = ScreenTests.Host(new Panel()))
            {
                var answered = ScreenTests.WhenOpen<MessageBoxForm>(box =>
                {
                    Assert.Equal("Reconnect now?", ScreenTests.Find<Label>(box, "lblMessage").Text);
                    var yes = ScreenTests.Find<RoundButton>(box, "btnOk");
                    Assert.Equal(LangEx.Get("Yes"), yes.TextStr);
                    ScreenTests.Raise(yes, "OnClick", EventArgs.Empty);
                });
                Assert.Equal(DialogResult.Yes, MessageBoxForm.Show(owner, "Reconnect now?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                answered();

                answered = ScreenTests.WhenOpen<MessageBoxForm>(box => ScreenTests.Click(box, box.ClientSize.Width - 18, 18));
                Assert.Equal(DialogResult.Cancel, MessageBoxForm.Show(owner, "Reconnect now?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question));
                answered();
            }
        }

        /// <summary>
        /// Over a visible window the members-only prompt is modal and names the feature; its buy
        /// button asks the store for the checkout page (the usage record tells which button was
        /// pressed) and closes the prompt, so the next warning can open again.
        /// </summary>
        [Fact]
        public void MembersOnlyPromptOpensStoreFromBuyButton()
        {
            ScreenTests.UseProgramLanguage();
            using (Form caller = ScreenTests.Host(new Panel()))
            {
                var answered = ScreenTests.WhenOpen<NotVIPTipForm>(prompt =>
                {
                    Assert.True(prompt.Modal);
                    Assert.Contains(prompt.Controls.OfType<Label>(), label => label.Text == LangEx.Get("NoVipTip3"));
                    // The VIP picture and its two texts stand on one line inside the form.
                    Assert.InRange(ScreenTests.Find<PictureBox>(prompt, "picVIP").Left, 0, prompt.Width);
                    Assert.InRange(ScreenTests.Find<Label>(prompt, "lblIgnore").Right, 0, prompt.Width);
                    var buy = ScreenTests.Find<RoundButton>(prompt, "btnBuyVip");
                    Assert.Equal(LangEx.Get("NoVipTip9"), buy.TextStr);
                    Press(buy);
                });
                RegisterMgr.WarnTrial(caller, (int)NotVipWarnFunc.WhiteBoard);
                answered();

                var pressed = UsageEvents().Last();
                Assert.Equal("expose_toolBar_vipNotify_whiteBoard", pressed.Key);
                Assert.Equal("1", pressed.Value["buy"]);
                Assert.Empty(Application.OpenForms.OfType<NotVIPTipForm>());
            }
        }

        /// <summary>
        /// The mirror page of an unpaid copy shows the watermark and the free-time tip counting
        /// down from 600 s; the tip's upgrade button opens the store; leaving the page hides the
        /// tip. (At zero the tip asks MirrorShowPanel to disconnect through the content form, which
        /// holds WPF windows: followed through the code.)
        /// </summary>
        [Fact]
        public void FreeMirrorTimeTipCountsDownAndOffersUpgrade()
        {
            ScreenTests.UseProgramLanguage();
            var page = new MirrorShowPanel();
            using (ScreenTests.Host(page))
            {
                page.OnShownTo();
                var tip = NotVipMirrorTipForm.GetInstance;
                try
                {
                    Assert.True(tip.Visible);
                    Assert.Contains(page.Controls.OfType<PictureBox>(), mark => mark.Visible && mark.Image != null);
                    Assert.Equal(600, tip.GetDurations());
                    ScreenTests.PumpUntil(() => tip.GetDurations() < 600, 3000);
                    Assert.InRange(tip.GetDurations(), 597, 599);

                    int upgrades = UsageCount("cliick_phone_PCSuccess_upgradeVIP");
                    var upgrade = (Rectangle)typeof(NotVipMirrorTipForm).GetField("RectLinkVip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tip);
                    ScreenTests.Click(tip, upgrade.X + upgrade.Width / 2, upgrade.Y + upgrade.Height / 2);
                    Assert.Equal(upgrades + 1, UsageCount("cliick_phone_PCSuccess_upgradeVIP"));
                }
                finally
                {
                    page.ClearUp();
                }
                Assert.False(tip.Visible);
            }
        }

        /// <summary>
        /// The cast-failed prompt lists what to check and closes on "Got it".
        /// </summary>
        [Fact]
        public void CastFailedPromptListsChecksAndCloses()
        {
            ScreenTests.UseProgramLanguage();
            using (Form owner = ScreenTests.Host(new Panel()))
            using (var failed = new MirrorFailedForm())
            {
                var answered = ScreenTests.WhenOpen<MirrorFailedForm>(prompt =>
                {
                    Assert.Equal(LangEx.Get("CastFailed"), ScreenTests.Find<Label>(prompt, "lblCast").Text);
                    Assert.Equal(LangEx.Get("DeviceInSameWifi"), ScreenTests.Find<Label>(prompt, "lblSameWIFI").Text);
                    Assert.Equal(LangEx.Get("IsolationIsOff"), ScreenTests.Find<Label>(prompt, "lblAPIsolation").Text);
                    var ok = ScreenTests.Find<RoundButton>(prompt, "btnOK");
                    Assert.Equal(LangEx.Get("IGotIt"), ok.TextStr);
                    Press(ok);
                });
                failed.ShowDialog(owner);
                answered();
            }
        }

        /// <summary>
        /// With Bonjour not running the service prompt says so and offers to start it; on this
        /// machine there is no Bonjour service, so the start button asks to install it, and a "no"
        /// leaves the prompt open.
        /// </summary>
        [Fact]
        public void BonjourPromptOffersStartThenInstall()
        {
            ScreenTests.UseProgramLanguage();
            var answered = ScreenTests.WhenOpen<ServiceStartFailedForm>(prompt =>
            {
                Assert.Equal(App.Name, prompt.Text);
                Assert.Equal(LangEx.Get("ServiceNotRunning").Replace("[#svr#]", "Bonjour"), ScreenTests.Find<Label>(prompt, "lblReason").Text);
                var start = ScreenTests.Find<RoundButton>(prompt, "btnStartService");
                Assert.True(start.Visible);

                var install = ScreenTests.WhenOpen<MessageBoxForm>(box =>
                {
                    Assert.Equal(LangEx.Get("InstallServiceTip").Replace("[#svr#]", "Bonjour"), ScreenTests.Find<Label>(box, "lblMessage").Text);
                    box.DoClose();
                });
                Press(start);
                install();
                Assert.True(prompt.Visible);
                prompt.DoClose();
            });
            ServiceStartFailedForm.Show(null, ServiceStartFailedForm.FailureReason.AppleServiceNotRunning);
            answered();
        }
    }
}
