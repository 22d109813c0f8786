/*
 * Supplies black double-resolution artwork by overriding image properties of the PriviVia large
 * table, so code that reads the table through a base type gets these images through virtual
 * dispatch. Each getter here reads its image from Resource.ResourceBlack when accessed and keeps
 * no state of its own. Anything not overridden falls through to the parent chain.
 */
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Black variant of the PriviVia double-resolution skin. It replaces frames, microphone images
    /// and window buttons only; logos and icons are inherited from PriviViaLargeResourceTable.
    /// </summary>
    internal class PriviViaBlackLargeResourceTable : PriviViaLargeResourceTable
    {
        /// <summary>
        /// Each device frame is replaced in both orientations, so rotating never pairs a black
        /// frame with an inherited one; all frames in this table use the _2x resources.
        /// </summary>
        public override Image AndroidFrameLandscape => Resource.ResourceBlack.androidMobile2black_2x;

        public override Image AndroidFramePortrait => Resource.ResourceBlack.androidMobileblack_2x;

        public override Image AndroidFrameMicrophone => Resource.ResourceBlack.android_micphoneblack_2x;

        public override Image AppleFrameLandscape => Resource.ResourceBlack.iphoneMobile2black_2x;

        public override Image AppleFramePortrait => Resource.ResourceBlack.iphoneMobile1black_2x;

        public override Image iPadFrameLandscape => Resource.ResourceBlack.ipad2_black_2x;

        public override Image iPadFramePortrait => Resource.ResourceBlack.ipad_black_2x;

        public override Image AppleFrameMicrophone => Resource.ResourceBlack.iphone_micphone_black_2x;

        public override Image iPadFrameMicrophone => Resource.ResourceBlack.ipad_black_mike_2x;

        /// <summary>
        /// Only the Normal state of the window and toolbar buttons is replaced; any other states
        /// the base table provides for them stay inherited.
        /// </summary>
        public override Image MainWinCloseBtnNormal => Resource.ResourceBlack.close__black_mobile2x;

        public override Image MainWinMinBtnNormal => Resource.ResourceBlack.min_black_mobile2x;

        public override Image MainWinRotateBtnNormal => Resource.ResourceBlack.mobileUIRotate90White_2x;

        public override Image MainWinOffBtnNormal => Resource.ResourceBlack.closeScreen_black_mobile2x;

        public override Image ShowToolbarNormal => Resource.ResourceBlack.openMenu_black_mobile_2x;

        /// <summary>
        /// Home buttons, unlike the window buttons, get black images for all three states (Normal,
        /// Hover, Down) on both iPhone and iPad.
        /// </summary>
        public override Image iPhoneBtnHomeNormal => Resource.ResourceBlack.iphone_home_black_normal_2x;

        public override Image iPhoneBtnHomeHover => Resource.ResourceBlack.iphone_home_black_hover_2x;

        public override Image iPhoneBtnHomeDown => Resource.ResourceBlack.iphone_home_black_down_2x;

        public override Image iPadBtnHomeNormal => Resource.ResourceBlack.ipad_home_black_normal_2x;

        public override Image iPadBtnHomeHover => Resource.ResourceBlack.ipad_home_black_hover_2x;

        public override Image iPadBtnHomeDown => Resource.ResourceBlack.ipad_home_black_down_2x;

        /// <summary>
        /// Runs only the base constructors; the black images come from the property overrides, not
        /// from anything set at construction.
        /// </summary>
        public PriviViaBlackLargeResourceTable()
        {

        }
    }
}
