using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Zenvitor.ZenbeVex.Tests
{
    /// <summary>
    /// The licence gate (RegisterMgr) over the licence stand-in, which refuses, and the account
    /// stand-in, which is signed out and unpaid.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// An unregistered copy is refused a gated operation, and the trial prompt it gets names
        /// the refused feature by its toolbar button (record). With a hidden caller the prompt is
        /// modeless and topmost.
        /// </summary>
        [Fact]
        public void UnregisteredCopyIsRefusedAndGetsTrialPrompt()
        {
            Assert.False(RegisterMgr.CheckOperAuthoried(AuthoriedOper.RecordLimit));

            using (var caller = new Form())
            {
                RegisterMgr.WarnTrial(caller, (int)NotVipWarnFunc.Record);
                var prompt = Application.OpenForms.OfType<NotVIPTipForm>().Single();
                try
                {
                    Assert.True(prompt.Visible);
                    Assert.True(prompt.TopMost);
                    string recordText = LangText("NoVipTip2");
                    Assert.Contains(prompt.Controls.OfType<Label>(), label => label.Text == recordText);
                }
                finally
                {
                    prompt.DoClose();
                }
            }
        }

        /// <summary>
        /// A paid account passes the gate although the licence stays unregistered.
        /// </summary>
        [Fact]
        public void PaidAccountPassesGate()
        {
            FieldInfo actived = typeof(Account).GetField("actived", BindingFlags.NonPublic | BindingFlags.Static);
            actived.SetValue(null, true);
            try
            {
                Assert.False(RegisterMgr.IsLicenseRegistered);
                Assert.True(RegisterMgr.CheckOperAuthoried(AuthoriedOper.MirroriOS));
            }
            finally
            {
                actived.SetValue(null, false);
            }
        }

        /// <summary>
        /// The text the program shows for a language key (LangEx is internal to it).
        /// </summary>
        private static string LangText(string key)
        {
            var langEx = typeof(RegisterMgr).Assembly.GetType("Zenvitor.ZenbeVex.LangEx");
            return (string)langEx.GetMethod("Get").Invoke(null, new object[] { key });
        }
    }
}
