using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// PriviVia branding at double resolution, using the _2x logos and remote-connector images.
    /// Frames and buttons come from MirrorLargeResourceTable unless a black subclass overrides
    /// them.
    /// </summary>
    internal class PriviViaLargeResourceTable : MirrorLargeResourceTable
    {
        public override Image MainWinLogo => Resource.ResourcePriviVia.main_win_logo_2x;
        public override Image AboutLogo => Resource.ResourcePriviVia.logo_2x;
        

        public override Image FloatDefaultLogo => Resource.ResourcePriviVia.pop_alert_logo_2x;

        public override Image RegisterLogo => Resource.ResourcePriviVia.register_logo_2x;

        public override Image RectPopupIcon => Resource.ResourcePriviVia.login_logo_2x;

        public override Image RemoteConnecterShowNormal => Resource.ResourcePriviVia.rc_rightFloat_2x;

        public override Image RemoteConnecterShowHover => Resource.ResourcePriviVia.rc_rightFloatHover_2x;

        /// <summary>
        /// The app and feedback icons are one resource with no _2x version, so both resolution
        /// tables share it.
        /// </summary>
        public override Icon AppIcon => Resource.ResourcePriviVia.privivia;

        public override Icon FeedbackIcon => Resource.ResourcePriviVia.privivia;
    }
}
