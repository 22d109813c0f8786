/*
 * Applies Selrovan branding at normal resolution by overriding logo, popup, remote-connector and
 * icon getters, each returning a Resource.ResourceSelrovan asset when read. Black subclasses
 * inherit from this table, so they keep these brand images unchanged.
 */
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Selrovan branding at normal resolution, using the unsuffixed images. Anything not overridden
    /// here comes from MirrorNormalResourceTable.
    /// </summary>
    internal class SelrovanNormalResourceTable : MirrorNormalResourceTable
    {
        public override Image MainWinLogo => Resource.ResourceSelrovan.main_win_logo;

        public override Image AboutLogo => Resource.ResourceSelrovan.logo;

        public override Image FloatDefaultLogo => Resource.ResourceSelrovan.pop_alert_logo;

        public override Image RegisterLogo => Resource.ResourceSelrovan.register_logo;

        public override Image RectPopupIcon => Resource.ResourceSelrovan.login_logo;

        public override Image RemoteConnecterShowNormal => Resource.ResourceSelrovan.rc_rightFloat;

        public override Image RemoteConnecterShowHover => Resource.ResourceSelrovan.rc_rightFloatHover;

        /// <summary>
        /// AppIcon and FeedbackIcon share one icon resource, so changing it updates both.
        /// </summary>
        public override Icon AppIcon => Resource.ResourceSelrovan.selrovan;

        public override Icon FeedbackIcon => Resource.ResourceSelrovan.selrovan;
    }
}
