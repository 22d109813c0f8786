using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Asks the user to let the phone app forward its notifications. OK returns DialogResult.OK
    /// (the caller then asks the phone to enable them); "don't show again" turns
    /// AppSettings.ControlShowNotifyTip off.
    /// </summary>
    public class NotificationTipForm : RevControlTipForm
    {
        public NotificationTipForm(Form owner)
            : base(owner, "NotificationTip", "NotificationTipDesc", "EnableIt", () => AppSettings.ControlShowNotifyTip = false)
        {
            ShowDontShow = true;
        }
    }
}
