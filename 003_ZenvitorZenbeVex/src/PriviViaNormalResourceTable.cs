/*
 * Maps the PriviVia brand onto the normal-resolution table by overriding its logo, popup,
 * remote-connector and icon getters, each returning a Resource.ResourcePriviVia asset when read.
 * Black subclasses build on this table, so they inherit these brand overrides unchanged.
 */
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// PriviVia branding at normal resolution, using the unsuffixed images. Everything else is
    /// inherited from MirrorNormalResourceTable.
    /// </summary>
    internal class PriviViaNormalResourceTable : MirrorNormalResourceTable
    {
        public override Image MainWinLogo => Resource.ResourcePriviVia.main_win_logo;
        public override Image AboutLogo => Resource.ResourcePriviVia.logo;

        public override Image FloatDefaultLogo => Resource.ResourcePriviVia.pop_alert_logo;

        public override Image RegisterLogo => Resource.ResourcePriviVia.register_logo;

        public override Image RectPopupIcon => Resource.ResourcePriviVia.login_logo;


        public override Image RemoteConnecterShowNormal => Resource.ResourcePriviVia.rc_rightFloat;

        public override Image RemoteConnecterShowHover => Resource.ResourcePriviVia.rc_rightFloatHover;

        /// <summary>
        /// AppIcon and FeedbackIcon return the same icon resource, so replacing it changes both.
        /// </summary>
        public override Icon AppIcon => Resource.ResourcePriviVia.privivia;

        public override Icon FeedbackIcon => Resource.ResourcePriviVia.privivia;
    }
}
