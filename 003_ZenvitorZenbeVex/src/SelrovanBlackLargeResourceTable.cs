/*
 * Provides black double-resolution images for the Selrovan skin by overriding image getters of
 * SelrovanLargeResourceTable, so callers holding a base type receive them through virtual
 * dispatch. Each getter reads Resource.ResourceBlack on access and holds no state. Properties not
 * overridden here resolve through the parent chain.
 */
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Black variant of the Selrovan double-resolution skin. It overrides only device frames,
    /// microphone images and window buttons. Logos and icons still come from
    /// SelrovanLargeResourceTable, so brand artwork changes belong there.
    /// </summary>
    internal class SelrovanBlackLargeResourceTable : SelrovanLargeResourceTable
    {
        /// <summary>
        /// Both orientations of every device frame are replaced together, so rotation never shows a
        /// black frame beside an inherited one.
        /// </summary>
        public override Image AndroidFrameLandscape => Resource.ResourceBlack.androidMobile2black_2x;

        public override Image AndroidFramePortrait => Resource.ResourceBlack.androidMobileblack_2x;

        /// <summary>
        /// At this resolution the microphone images, like the frames, use the _2x resources.
        /// </summary>
        public override Image AndroidFrameMicrophone => Resource.ResourceBlack.android_micphoneblack_2x;

        public override Image AppleFrameLandscape => Resource.ResourceBlack.iphoneMobile2black_2x;

        public override Image AppleFramePortrait => Resource.ResourceBlack.iphoneMobile1black_2x;

        public override Image iPadFrameLandscape => Resource.ResourceBlack.ipad2_black_2x;

        public override Image iPadFramePortrait => Resource.ResourceBlack.ipad_black_2x;

        public override Image AppleFrameMicrophone => Resource.ResourceBlack.iphone_micphone_black_2x;

        public override Image iPadFrameMicrophone => Resource.ResourceBlack.ipad_black_mike_2x;

        /// <summary>
        /// Only the Normal state of the window and toolbar buttons is replaced; any other states
        /// the base table defines for them remain inherited.
        /// </summary>
        public override Image MainWinCloseBtnNormal => Resource.ResourceBlack.close__black_mobile2x;

        public override Image MainWinMinBtnNormal => Resource.ResourceBlack.min_black_mobile2x;

        public override Image MainWinRotateBtnNormal => Resource.ResourceBlack.mobileUIRotate90White_2x;

        public override Image MainWinOffBtnNormal => Resource.ResourceBlack.closeScreen_black_mobile2x;

        public override Image ShowToolbarNormal => Resource.ResourceBlack.openMenu_black_mobile_2x;

        /// <summary>
        /// Home buttons get black images for Normal, Hover and Down on both iPhone and iPad.
        /// </summary>
        public override Image iPhoneBtnHomeNormal => Resource.ResourceBlack.iphone_home_black_normal_2x;

        public override Image iPhoneBtnHomeHover => Resource.ResourceBlack.iphone_home_black_hover_2x;

        public override Image iPhoneBtnHomeDown => Resource.ResourceBlack.iphone_home_black_down_2x;

        public override Image iPadBtnHomeNormal => Resource.ResourceBlack.ipad_home_black_normal_2x;

        public override Image iPadBtnHomeHover => Resource.ResourceBlack.ipad_home_black_hover_2x;

        public override Image iPadBtnHomeDown => Resource.ResourceBlack.ipad_home_black_down_2x;

        /// <summary>
        /// Does nothing past the base constructors; all black artwork comes from the overrides.
        /// </summary>
        public SelrovanBlackLargeResourceTable()
        {

        }
    }
}
