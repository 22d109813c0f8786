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
        /// An unregistered copy is refused a gated operation and gets the trial prompt; with a
        /// hidden caller the prompt is modeless and topmost.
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
    }
}
