/*
 * Provides black artwork for the Selrovan normal-resolution skin by overriding image getters of
 * SelrovanNormalResourceTable, so code using a base type receives it through virtual dispatch.
 * Each getter reads Resource.ResourceBlack when accessed and keeps no state. Anything not
 * overridden here comes from the parent chain.
 */
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Black variant of the Selrovan normal-resolution skin. Frames, microphone images and window
    /// buttons change here; logos and icons are inherited from SelrovanNormalResourceTable.
    /// </summary>
    internal class SelrovanBlackNormalResourceTable : SelrovanNormalResourceTable
    {
        /// <summary>
        /// The device frames in both orientations read the same _2x resources as the black large
        /// tables, so editing one of those images affects both resolutions.
        /// </summary>
        public override Image AndroidFrameLandscape => Resource.ResourceBlack.androidMobile2black_2x;

        public override Image AndroidFramePortrait => Resource.ResourceBlack.androidMobileblack_2x;

        /// <summary>
        /// Microphone images here use the unsuffixed resources, unlike the frames above.
        /// </summary>
        public override Image AndroidFrameMicrophone => Resource.ResourceBlack.android_micphoneblack;

        public override Image AppleFrameLandscape => Resource.ResourceBlack.iphoneMobile2black_2x;

        public override Image AppleFramePortrait => Resource.ResourceBlack.iphoneMobile1black_2x;

        public override Image iPadFrameLandscape => Resource.ResourceBlack.ipad2_black_2x;

        public override Image iPadFramePortrait => Resource.ResourceBlack.ipad_black_2x;

        public override Image AppleFrameMicrophone => Resource.ResourceBlack.iphone_micphone_black;

        public override Image iPadFrameMicrophone => Resource.ResourceBlack.ipad_black_mike;

        public override Image MainWinCloseBtnNormal => Resource.ResourceBlack.close_black_mobile;

        public override Image MainWinMinBtnNormal => Resource.ResourceBlack.min_black_mobile;

        /// <summary>
        /// The rotate button is the only window button sharing its _2x resource with the large
        /// table; the close, minimize, off and toolbar images are unsuffixed.
        /// </summary>
        public override Image MainWinRotateBtnNormal => Resource.ResourceBlack.mobileUIRotate90White_2x;

        public override Image MainWinOffBtnNormal => Resource.ResourceBlack.closeScreen_black_mobile;

        public override Image ShowToolbarNormal => Resource.ResourceBlack.openMenu_black_mobile;

        public override Image iPhoneBtnHomeNormal => Resource.ResourceBlack.iphone_home_black_normal;

        public override Image iPhoneBtnHomeHover => Resource.ResourceBlack.iphone_home_black_hover;

        public override Image iPhoneBtnHomeDown => Resource.ResourceBlack.iphone_home_black_down;

        public override Image iPadBtnHomeNormal => Resource.ResourceBlack.ipad_home_black_normal;

        public override Image iPadBtnHomeHover => Resource.ResourceBlack.ipad_home_black_hover;

        public override Image iPadBtnHomeDown => Resource.ResourceBlack.ipad_home_black_down;

        /// <summary>
        /// Runs only the base constructors; each black image is supplied by an override.
        /// </summary>
        public SelrovanBlackNormalResourceTable()
        {
            
        }
    }
}
