using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Selrovan branding at double resolution: logos, popup icon and remote-connector tab use the
    /// _2x images. Frames and buttons come from MirrorLargeResourceTable unless a black subclass
    /// replaces them.
    /// </summary>
    internal class SelrovanLargeResourceTable : MirrorLargeResourceTable
    {
        public override Image MainWinLogo => Resource.ResourceSelrovan.main_win_logo_2x;

        public override Image AboutLogo => Resource.ResourceSelrovan.logo_2x;

        public override Image FloatDefaultLogo => Resource.ResourceSelrovan.pop_alert_logo_2x;

        public override Image RegisterLogo => Resource.ResourceSelrovan.register_logo_2x;

        public override Image RectPopupIcon => Resource.ResourceSelrovan.login_logo_2x;

        public override Image RemoteConnecterShowNormal => Resource.ResourceSelrovan.rc_rightFloat_2x;

        public override Image RemoteConnecterShowHover => Resource.ResourceSelrovan.rc_rightFloatHover_2x;

        /// <summary>
        /// Both icons read the same resource. It has no _2x counterpart, so the normal table
        /// returns it too.
        /// </summary>
        public override Icon AppIcon => Resource.ResourceSelrovan.selrovan;

        public override Icon FeedbackIcon => Resource.ResourceSelrovan.selrovan;
    }
}
