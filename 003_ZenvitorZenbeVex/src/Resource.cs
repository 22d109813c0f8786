/*
 * Supplies the black-theme image sets and picks which image table the app uses. Both black tables
 * derive from MirrorNormalResourceTable and override only device frames, window buttons and home
 * buttons; every other image comes from that base. BlackLargeResourceTable returns _2x images
 * throughout, while BlackNormalResourceTable keeps _2x frames but plain images for microphones and
 * buttons. ResMgr builds one table in its static constructor from AppSettings.UIStyle and
 * DpiHelper.Scaled. Refresh must be called again for a theme or scaling change to reach Table.
 */
using System.Drawing;
using Zenvitor.ZenbeVex.Resource;
using Zenvitor.Utils.ScreenRecorder.Imaging;

namespace Zenvitor.ZenbeVex
{
	/// <summary>
	/// Chosen when the theme is black and DpiHelper.Scaled is true. Any image not overridden here
	/// comes from MirrorNormalResourceTable, not from the large mirror table.
	/// </summary>
	class BlackLargeResourceTable : MirrorNormalResourceTable
	{
		public override Image AndroidFrameLandscape
		{
			get { return ResourceBlack.androidMobile2black_2x; }
		}

		public override Image AndroidFramePortrait
		{
			get { return ResourceBlack.androidMobileblack_2x; }
		}

		public override Image AndroidFrameMicrophone
		{
			get { return ResourceBlack.android_micphoneblack_2x; }
		}

		public override Image AppleFrameLandscape
		{
			get { return ResourceBlack.iphoneMobile2black_2x; }
		}

		public override Image AppleFramePortrait
		{
			get { return ResourceBlack.iphoneMobile1black_2x; }
		}

		public override Image iPadFrameLandscape
		{
			get { return ResourceBlack.ipad2_black_2x; }
		}

		public override Image iPadFramePortrait
		{
			get { return ResourceBlack.ipad_black_2x; }
		}

		public override Image AppleFrameMicrophone
		{
			get { return ResourceBlack.iphone_micphone_black_2x; }
		}

		public override Image iPadFrameMicrophone
		{
			get { return ResourceBlack.ipad_black_mike_2x; }
		}

		public override Image MainWinCloseBtnNormal
		{
			get { return ResourceBlack.close__black_mobile2x; }
		}

		public override Image MainWinMinBtnNormal
		{
			get { return ResourceBlack.min_black_mobile2x; }
		}

		public override Image MainWinRotateBtnNormal
		{
			// This scaled table and the normal table both return
			// the _2x rotate image. Check both tables when changing either.
			get { return ResourceBlack.mobileUIRotate90White_2x; }
		}

		public override Image MainWinOffBtnNormal
		{
			get { return ResourceBlack.closeScreen_black_mobile2x; }
		}

		public override Image ShowToolbarNormal
		{
			get { return ResourceBlack.openMenu_black_mobile_2x; }
		}

		public override Image iPhoneBtnHomeNormal
		{
			get { return ResourceBlack.iphone_home_black_normal_2x; }
		}

		public override Image iPhoneBtnHomeHover
		{
			get { return ResourceBlack.iphone_home_black_hover_2x; }
		}

		public override Image iPhoneBtnHomeDown
		{
			get { return ResourceBlack.iphone_home_black_down_2x; }
		}

		public override Image iPadBtnHomeNormal
		{
			get { return ResourceBlack.ipad_home_black_normal_2x; }
		}

		public override Image iPadBtnHomeHover
		{
			get { return ResourceBlack.ipad_home_black_hover_2x; }
		}

		public override Image iPadBtnHomeDown
		{
			get { return ResourceBlack.ipad_home_black_down_2x; }
		}
	}

	/// <summary>
	/// Chosen when the theme is black and scaling is off. Its landscape and portrait frames are the
	/// same _2x images the large table returns.
	/// </summary>
	class BlackNormalResourceTable : MirrorNormalResourceTable
	{
		public override Image AndroidFrameLandscape
		{
			get { return ResourceBlack.androidMobile2black_2x; }
		}

		public override Image AndroidFramePortrait
		{
			get { return ResourceBlack.androidMobileblack_2x; }
		}

		/// <summary>
		/// From this point the microphone images are the variants without the _2x suffix, unlike
		/// the frames above.
		/// </summary>
		public override Image AndroidFrameMicrophone
		{
			get { return ResourceBlack.android_micphoneblack; }
		}

		public override Image AppleFrameLandscape
		{
			get { return ResourceBlack.iphoneMobile2black_2x; }
		}

		public override Image AppleFramePortrait
		{
			get { return ResourceBlack.iphoneMobile1black_2x; }
		}

		public override Image iPadFrameLandscape
		{
			get { return ResourceBlack.ipad2_black_2x; }
		}

		public override Image iPadFramePortrait
		{
			get { return ResourceBlack.ipad_black_2x; }
		}

		public override Image AppleFrameMicrophone
		{
			get { return ResourceBlack.iphone_micphone_black; }
		}

		public override Image iPadFrameMicrophone
		{
			get { return ResourceBlack.ipad_black_mike; }
		}

		/// <summary>
		/// Window buttons and home buttons here also use the variants without the _2x suffix.
		/// </summary>
		public override Image MainWinCloseBtnNormal
		{
			get { return ResourceBlack.close_black_mobile; }
		}

		public override Image MainWinMinBtnNormal
		{
			get { return ResourceBlack.min_black_mobile; }
		}

		public override Image MainWinRotateBtnNormal
		{
			get { return ResourceBlack.mobileUIRotate90White_2x; }
		}

		public override Image MainWinOffBtnNormal
		{
			get { return ResourceBlack.closeScreen_black_mobile; }
		}

		public override Image ShowToolbarNormal
		{
			get { return ResourceBlack.openMenu_black_mobile; }
		}

		public override Image iPhoneBtnHomeNormal
		{
			get { return ResourceBlack.iphone_home_black_normal; }
		}

		public override Image iPhoneBtnHomeHover
		{
			get { return ResourceBlack.iphone_home_black_hover; }
		}

		public override Image iPhoneBtnHomeDown
		{
			get { return ResourceBlack.iphone_home_black_down; }
		}

		public override Image iPadBtnHomeNormal
		{
			get { return ResourceBlack.ipad_home_black_normal; }
		}

		public override Image iPadBtnHomeHover
		{
			get { return ResourceBlack.ipad_home_black_hover; }
		}

		public override Image iPadBtnHomeDown
		{
			get { return ResourceBlack.ipad_home_black_down; }
		}
	}

    class ResMgr
    {
        /// <summary>
        /// Holds whichever table Refresh chose last; callers reading Table get the new one on their
        /// next access.
        /// </summary>
        static IResourceTable table;
        public static IResourceTable Table { get { return table; } }

        /// <summary>
        /// Runs once, before ResMgr is first used. Both branches of Refresh assign the table, so
        /// Table is set from then on.
        /// </summary>
        static ResMgr()
        {
            Refresh();
        }

        public static void Refresh()
        {
            // Any UIStyle other than the black id falls through to the mirror tables.
            if (AppSettings.UIStyle == (int)ThemeId.black)
            {
                // The cast to IResourceTable gives both branches of the conditional expression a
                // common type.
                table = DpiHelper.Scaled ? new BlackLargeResourceTable() as IResourceTable : new BlackNormalResourceTable();
            }
            else
            {
                table = DpiHelper.Scaled ? new MirrorLargeResourceTable() as IResourceTable : new MirrorNormalResourceTable();
            }
        }
    }
}
