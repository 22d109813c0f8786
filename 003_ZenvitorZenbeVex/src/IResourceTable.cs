/*
 * Declares an assembly-internal contract that hands out the program's bitmaps plus two icons.
 * These cover device frames, window chrome, toolbar and settings buttons, checkboxes, share and
 * language-flag pictures, and guide and status images. The contract has only get-only properties
 * and no methods, so an implementer supplies each image and a consumer can read one but cannot
 * replace it through this interface. Most entries come in families that share a stem and differ by
 * a state suffix (Normal, Hover, Down, Disabled, Selected) or a layout suffix (Landscape,
 * Portrait, Fullscreened). Nothing here says whether a getter returns a shared or a fresh Image,
 * or who disposes it.
 */
using System.Drawing;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Because the interface is internal, only code in this assembly can implement it. Adding a
    /// member forces each implementer to supply it, while the order of members has no effect on
    /// implementers or callers.
    /// </summary>
    internal interface IResourceTable
    {
        /// <summary>
        /// Frame pictures are split by device family and orientation into separate members, and no
        /// member takes an orientation argument, so a caller must pick the Landscape or Portrait
        /// property itself. The Microphone entries are separate members from the frames.
        /// </summary>
        Image AndroidFrameLandscape { get; }
        Image AndroidFramePortrait { get; }
        Image AndroidFrameMicrophone { get; }
        Image AndroidFullScreenphone { get; }
        Image AndroidFullLandphone { get; }
        Image AndroidFullScreenButtonBg { get; }
        Image AndroidFullScreenLandBg { get; }
        Image AppleFrameLandscape { get; }
        Image AppleFramePortrait { get; }
        Image iPadFrameLandscape { get; }
        Image iPadFramePortrait { get; }
        Image iPhoneXFrameLandscape { get; }
        Image iPhoneXFramePortrait { get; }
        Image AppleFrameMicrophone { get; }
        Image iPadFrameMicrophone { get; }
        /// <summary>
        /// Main-window chrome: a logo plus close, minimize, rotate and off buttons, each with
        /// exactly three states (Normal, Hover, Down). This family has no Disabled image; a
        /// separate RotateDisable member is declared further down.
        /// </summary>
        Image MainWinLogo { get; }
        Image MainWinCloseBtnNormal { get; }
        Image MainWinCloseBtnHover { get; }
        Image MainWinCloseBtnDown { get; }
        Image MainWinMinBtnNormal { get; }
        Image MainWinMinBtnHover { get; }
        Image MainWinMinBtnDown { get; }
        Image MainWinRotateBtnNormal { get; }
        Image MainWinRotateBtnHover { get; }
        Image MainWinRotateBtnDown { get; }
        Image MainWinOffBtnNormal { get; }
        Image MainWinOffBtnHover { get; }
        Image MainWinOffBtnDown { get; }
        /// <summary>
        /// One toolbar background per layout, so switching between landscape, portrait and full
        /// screen means choosing a different property rather than transforming one image.
        /// </summary>
        Image ToolbarBackLandscape { get; }
        Image ToolbarBackPortrait { get; }
        Image ToolbarBackFullscreened { get; }
        /// <summary>
        /// The show and hide toggles each have Normal, Hover and Down. The whole set of six is
        /// repeated with a Fullscreened suffix, giving twelve members, so the fullscreen toggle has
        /// its own image for every state.
        /// </summary>
        Image ShowToolbarNormal { get; }
        Image ShowToolbarHover { get; }
        Image ShowToolbarDown { get; }
        Image HideToolbarNormal { get; }
        Image HideToolbarHover { get; }
        Image HideToolbarDown { get; }
        Image ShowToolbarFullscreenedNormal { get; }
        Image ShowToolbarFullscreenedHover { get; }
        Image ShowToolbarFullscreenedDown { get; }
        Image HideToolbarFullscreenedNormal { get; }
        Image HideToolbarFullscreenedHover { get; }
        Image HideToolbarFullscreenedDown { get; }
        /// <summary>
        /// Most tool-button families carry four states: Normal, Hover, Down and Disabled. Several
        /// also have a Fullscreened Normal image, and Record and WhiteBoard add a Fullscreened
        /// Disabled one. No Fullscreened Hover or Down member exists, so those states in full
        /// screen can only come from the shared Hover and Down images.
        /// </summary>
        Image ToolBtnAccountNormal { get; }
        Image ToolBtnAccountHover { get; }
        Image ToolBtnAccountDown { get; }
        Image ToolBtnAccountDisabled { get; }
        Image ToolBtnScreenshotNormal { get; }
        Image ToolBtnScreenshotFullscreenedNormal { get; }
        Image ToolBtnScreenshotHover { get; }
        Image ToolBtnScreenshotDown { get; }
        Image ToolBtnScreenshotDisabled { get; }
        Image ToolBtnFullScreenNormal { get; }
        Image ToolBtnFullScreenHover { get; }
        Image ToolBtnFullScreenDown { get; }
        Image ToolBtnFullScreenDisabled { get; }
        Image ToolBtnOriginScreenNormal { get; }
        Image ToolBtnOriginScreenHover { get; }
        Image ToolBtnOriginScreenDown { get; }
        Image ToolBtnOriginScreenDisabled { get; }
        Image ToolBtnRecordNormal { get; }
        Image ToolBtnRecordFullscreenedNormal { get; }
        Image ToolBtnRecordHover { get; }
        Image ToolBtnRecordDown { get; }
        Image ToolBtnRecordDisabled { get; }
        Image ToolBtnRecordFullscreenedDisabled { get; }
        /// <summary>
        /// Record and RecordStop are separate four-state families. A button that changes between
        /// them must swap its whole set of state images, not just one of them.
        /// </summary>
        Image ToolBtnRecordStopNormal { get; }
        Image ToolBtnRecordStopHover { get; }
        Image ToolBtnRecordStopDown { get; }
        Image ToolBtnRecordStopDisabled { get; }
        Image ToolBtnReverseNormal { get; }
        Image ToolBtnReverseHover { get; }
        Image ToolBtnReverseDown { get; }
        Image ToolBtnReverseDisabled { get; }
        Image ToolBtnEditNormal { get; }
        Image ToolBtnEditHover { get; }
        Image ToolBtnEditDown { get; }
        Image ToolBtnEditDisabled { get; }
        Image ToolBtnWhiteBoardNormal { get; }
        Image ToolBtnWhiteBoardFullscreenedNormal { get; }
        Image ToolBtnWhiteBoardHover { get; }
        Image ToolBtnWhiteBoardDown { get; }
        Image ToolBtnWhiteBoardDisabled { get; }
        Image ToolBtnWhiteBoardFullscreenedDisabled { get; }
        Image ToolBtnGiftNormal { get; }
        Image ToolBtnGiftHover { get; }
        Image ToolBtnGiftDown { get; }
        Image ToolBtnGiftDisabled { get; }
        Image ToolBtnKeyboardNormal { get; }
        Image ToolBtnKeyboardFullscreenedNormal { get; }
        Image ToolBtnKeyboardHover { get; }
        Image ToolBtnKeyboardDown { get; }
        Image ToolBtnKeyboardDisabled { get; }
        Image ToolBtnLightOffNormal { get; }
        Image ToolBtnLightOffFullscreenedNormal { get; }
        Image ToolBtnLightOffHover { get; }
        Image ToolBtnLightOffDown { get; }
        Image ToolBtnLightOffDisabled { get; }
        /// <summary>
        /// Unlike its neighbours, the resting image of this family has no Normal suffix. Its
        /// full-screen counterpart ToolBtnFullScreenOff is a single image with no state variants.
        /// </summary>
        Image ToolBtnScreenOff { get; }
        Image ToolBtnScreenOffHover { get; }
        Image ToolBtnScreenOffDown { get; }
        Image ToolBtnScreenOffDisabled { get; }
        Image ToolBtnFullScreenOff { get; }
        Image ToolBtnOptionsNormal { get; }
        Image ToolBtnOptionsHover { get; }
        Image ToolBtnOptionsDown { get; }
        Image ToolBtnOptionsDisabled { get; }
        Image ToolBtnOpenFolderNormal { get; }
        Image ToolBtnOpenFolderHover { get; }
        Image ToolBtnOpenFolderDown { get; }
        Image ToolBtnOpenFolderDisabled { get; }
        Image ToolBtnRotateDisabled { get; }
        Image ToolBtnRotateNormal { get; }
        Image ToolBtnRotateHover { get; }
        Image ToolBtnRotateDown { get; }
        Image ToolBtnHomeNormal { get; }
        Image ToolBtnHomeHover { get; }
        Image ToolBtnHomeDown { get; }
        Image ToolBtnHomeDisabled { get; }
        Image ToolBtnBackNormal { get; }
        Image ToolBtnBackHover { get; }
        Image ToolBtnBackDown { get; }
        Image ToolBtnBackDisabled { get; }
        Image ToolBtnRecentNormal { get; }
        Image ToolBtnRecentHover { get; }
        Image ToolBtnRecentDown { get; }
        Image ToolBtnRecentDisabled { get; }
        Image ToolBtnHelpNormal { get; }
        Image ToolBtnHelpHover { get; }
        Image ToolBtnHelpDown { get; }
        /// <summary>
        /// The full-screen variant here is named FullscreenNormal, not FullscreenedNormal as in the
        /// other families, and an implementer must match the exact name.
        /// </summary>
        Image ToolBtnSubArrowNormal { get; }
        Image ToolBtnSubArrowFullscreenNormal { get; }
        Image ToolBtnSubArrowHover { get; }
        Image ToolBtnSubArrowDown { get; }
        Image ToolBtnSubArrowDisabled { get; }
        /// <summary>
        /// This entry completes the Help family declared above with its Disabled state. Its
        /// position after the SubArrow members makes no difference in an interface.
        /// </summary>
        Image ToolBtnHelpDisabled { get; }
        /// <summary>
        /// Simple mode has no Hover or Disabled image; the toolbar reuses Down and Normal.
        /// </summary>
        Image SimpleModedNormal { get; }
        Image SimpleModedDown { get; }
        Image PurchaseNormal { get; }
        Image PurchaseHover { get; }
        Image PurchaseDown { get; }
        /// <summary>
        /// These navigation buttons have three states and no Disabled image. That sets them apart
        /// from the ToolBtnBack, ToolBtnHome and ToolBtnRecent families, which do have Disabled
        /// images.
        /// </summary>
        Image PhoneBtnBackNormal { get; }
        Image PhoneBtnBackHover { get; }
        Image PhoneBtnBackDown { get; }
        Image PhoneBtnHomeNormal { get; }
        Image PhoneBtnHomeHover { get; }
        Image PhoneBtnHomeDown { get; }
        Image PhoneBtnRecentNormal { get; }
        Image PhoneBtnRecentHover { get; }
        Image PhoneBtnRecentDown { get; }
        Image iPhoneBtnHomeNormal { get; }
        Image iPhoneBtnHomeHover { get; }
        Image iPhoneBtnHomeDown { get; }
        Image iPadBtnHomeNormal { get; }
        Image iPadBtnHomeHover { get; }
        Image iPadBtnHomeDown { get; }
        Image PopWindowBtnCloseNormal { get; }
        Image PopWindowBtnCloseHover { get; }
        Image PopWindowBtnCloseDown { get; }
        Image AboutLogo { get; }
        /// <summary>
        /// Settings entries come in three-state sets (Normal, Hover, Down). Some sets below spell
        /// the resting state Nomal and list Down first. Neither the spelling nor the order changes
        /// the contract, but implementers must use each name exactly as declared.
        /// </summary>
        Image SetArrowNormal { get; }
        Image SetArrowHover { get; }
        Image SetArrowDown { get; }
        Image SetBaseNormal { get; }
        Image SetBaseHover { get; }
        Image SetBaseDown { get; }
        Image SetCaptureNormal { get; }
        Image SetCaptureHover { get; }
        Image SetCaptureDown { get; }
        Image SetLangNormal { get; }
        Image SetLangHover { get; }
        Image SetLangDown { get; }
        Image SetFeedbackNormal { get; }
        Image SetFeedbackHover { get; }
        Image SetFeedbackDown { get; }
        Image SetShareNormal { get; }
        Image SetShareHover { get; }
        Image SetShareDown { get; }
        Image SetAboutNormal { get; }
        Image SetAboutHover { get; }
        Image SetAboutDown { get; }
        Image SetDisplayNormal { get; }
        Image SetDisplayHover { get; }
        Image SetDisplayDown { get; }
        Image SetMobileDown { get; }
        Image SetMobileHover { get; }
        Image SetMobileNomal { get; }
        Image SetComputerDown { get; }
        Image SetComputerHover { get; }
        Image SetComputerNomal { get; }
        Image SetPrivacyDown { get; }
        Image SetPrivacyHover { get; }
        Image SetPrivacyNomal { get; }
        Image SetHelpDown { get; }
        Image SetHelpHover { get; }
        Image SetHelpNormal { get; }
        Image CustomerDown { get; }
        Image CustomerHover { get; }
        Image CustomerNomal { get; }
        Image SetBackNormal { get; }
        Image SetBackHover { get; }
        Image SetBackDown { get; }
        Image USBConnect { get; }
        /// <summary>
        /// Checkbox images come in three shape and size sets. Each set uses Selected in place of
        /// Down, and none has a Disabled image.
        /// </summary>
        Image CheckBoxRect16Normal { get; }
        Image CheckBoxRect16Hover { get; }
        Image CheckBoxRect16Selected { get; }
        Image CheckBoxCircle16Normal { get; }
        Image CheckBoxCircle16Hover { get; }
        Image CheckBoxCircle16Selected { get; }
        Image CheckBoxRect14Normal { get; }
        Image CheckBoxRect14Hover { get; }
        Image CheckBoxRect14Selected { get; }
        Image USBUnConnected { get; }
        Image ConnectingPhone { get; }
        Image ConnectingComputer { get; }
        Image ConnectingFlashDot { get; }
        Image MobileRefreshNormal { get; }
        Image MobileRefreshHover { get; }
        Image MobileRefreshDown { get; }
        Image Loading { get; }
        Image TabAndroidNormal { get; }
        Image TabAndroidSelected { get; }
        Image TabiOSNormal { get; }
        Image TabiOSSelected { get; }
        Image Information { get; }
        Image MessageBoxWarn { get; }
        Image MessageBoxQuestion { get; }
        Image MessageBoxInfo { get; }
        Image MessageBoxError { get; }
        Image BtnSelectFolderNormal { get; }
        Image BtnSelectFolderHover { get; }
        Image BtnSelectFolderDown { get; }
        Image BtnOpenFolderNormal { get; }
        Image BtnOpenFolderHover { get; }
        Image BtnOpenFolderDown { get; }
        Image FloatCloseBtnNormal { get; }
        Image FloatCloseBtnHover { get; }
        Image FloatCloseBtnDown { get; }
        Image FloatDefaultLogo { get; }
        Image FloatMessageLogo { get; }
        Image FloatCallLogo { get; }
        Image FloatCallStatusRing { get; }
        Image FloatCallStatusOn { get; }
        /// <summary>
        /// Share-target icons have only Normal and Hover, with no Down or Disabled image. A pressed
        /// or greyed look for them cannot be taken from this contract.
        /// </summary>
        Image FacebookNormal { get; }
        Image FacebookHover { get; }
        Image TwitterNormal { get; }
        Image TwitterHover { get; }
        Image GooglePlusNormal { get; }
        Image GooglePlusHover { get; }
        Image YouTubeNormal { get; }
        Image YouTubeHover { get; }
        Image LinkedInNormal { get; }
        Image LinkedInHover { get; }
        Image DoubanNormal { get; }
        Image DoubanHover { get; }
        Image SinaWeiboNormal { get; }
        Image SinaWeiboHover { get; }
        Image QZoneNormal { get; }
        Image QZoneHover { get; }
        Image QQNormal { get; }
        Image QQHover { get; }
        Image TencentWeiboNormal { get; }
        Image TencentWeiboHover { get; }
        Image YoudaoNormal { get; }
        Image YoudaoHover { get; }
        Image MailNormal { get; }
        Image MailHover { get; }
        Image MenuItemBuy { get; }
        Image MenuItemChecked { get; }
        Image VIPTipLogo { get; }
        Image RegisterLogo { get; }
        Image Tick { get; }
        Image Dot { get; }
        Image AccountAlert { get; }
        Image GiftAlert { get; }
        Image WaterMarkLogo { get; }
        Image WaterMarkLogoHover { get; }
        Image RegisterIcon { get; }
        Image RegisterAward { get; }
        Image SizingGripperNormal { get; }
        Image SizingGripperHover { get; }
        Image SizingGripperDown { get; }
        Image UsbPort { get; }
        Image UsbMode { get; }
        /// <summary>
        /// Whiteboard panel backgrounds are split by orientation, and only the colour panel has a
        /// Fullscreened background. Undo and Clear have a Disabled state plus a Fullscreened Normal
        /// image, while Dropdown has no Disabled state.
        /// </summary>
        Image WhiteBoardOperBackLandscape { get; }
        Image WhiteBoardOperBackPortrait { get; }
        Image WhiteBoardColorBackLandscape { get; }
        Image WhiteBoardColorBackPortrait { get; }
        Image WhiteBoardColorBackFullscreened { get; }
        Image WhiteBoardDropdownNormal { get; }
        Image WhiteBoardDropdownFullscreenedNormal { get; }
        Image WhiteBoardDropdownHover { get; }
        Image WhiteBoardDropdownDown { get; }
        Image WhiteBoardUndoNormal { get; }
        Image WhiteBoardUndoFullscreenedNormal { get; }
        Image WhiteBoardUndoHover { get; }
        Image WhiteBoardUndoDown { get; }
        Image WhiteBoardUndoDisabled { get; }
        Image WhiteBoardClearNormal { get; }
        Image WhiteBoardClearFullscreenedNormal { get; }
        Image WhiteBoardClearHover { get; }
        Image WhiteBoardClearDown { get; }
        Image WhiteBoardClearDisabled { get; }
        Image AccountAvatarDefault { get; }
        Image VipCrownNormal { get; }
        Image VipCrownGray { get; }
        Image VipTip { get; }
        Image AlertTip { get; }
        Image InfoTip { get; }
        Image RectPopupIcon { get; }
        Image RectPopupCloseBtnNormal { get; }
        Image RectPopupCloseBtnHover { get; }
        Image RectPopupCloseBtnDown { get; }
        Image LoginTipAndroidOK { get; }
        Image LoginTipAndroidNO { get; }
        Image LoginTipAppleOK { get; }
        Image LoginTipAppleNO { get; }
        Image LoginTipDotOK { get; }
        Image LoginTipDotNO { get; }
        Image LoginTipVIP { get; }
        Image Prompt { get; }
        Image PhoneDesktopBack { get; }
        Image LoadingSmall { get; }
        Image QRCodeButton { get; }
        Image SmallVIP { get; }
        Image RemoteConnecterCloseNormal { get; }
        Image RemoteConnecterCloseHover { get; }
        Image RemoteConnecterShowNormal { get; }
        Image RemoteConnecterShowHover { get; }
        Image RemoteConnecterHideNormal { get; }
        Image RemoteConnecterHideHover { get; }
        Image RemoteConnecterPhoneNormal { get; }
        Image RemoteConnecterPhoneHover { get; }
        Image InstallDriver { get; }
        Image PreciseGame { get; }
        Image HardwareAds { get; }
        Image DropdownNormal { get; }
        Image DropdownHover { get; }
        Image DropdownDown { get; }
        Image DropdownArrowNormal { get; }
        Image DropdownArrowHover { get; }
        Image DropdownArrowDown { get; }
        Image ListAndroidNormal { get; }
        Image ListAndroidHover { get; }
        Image ListAppleNormal { get; }
        Image ListAppleHover { get; }
        Image ListTvNormal { get; }
        Image ListTvHover { get; }
        Image TabIconAndroidNormal { get; }
        Image TabIconAndroidHover { get; }
        Image TabIconiOSNormal { get; }
        Image TabIconiOSHover { get; }
        Image TabIconTvNormal { get; }
        Image TabIconTvHover { get; }
        Image ComputerToTV { get; }
        /// <summary>
        /// Each language flag is a single image with no state variants. The two Chinese variants
        /// and the two Portuguese variants are separate members, so a caller mapping a language
        /// choice to a flag must tell them apart itself.
        /// </summary>
        Image LangFlagChineseSimplified { get; }
        Image LangFlagChineseTraditional { get; }
        Image LangFlagCzech { get; }
        Image LangFlagDanish { get; }
        Image LangFlagDutch { get; }
        Image LangFlagEnglish { get; }
        Image LangFlagFinnish { get; }
        Image LangFlagFrench { get; }
        Image LangFlagGerman { get; }
        Image LangFlagGreek { get; }
        Image LangFlagHungarian { get; }
        Image LangFlagItalian { get; }
        Image LangFlagJapanese { get; }
        Image LangFlagNorwegian { get; }
        Image LangFlagPolish { get; }
        Image LangFlagPortuguese { get; }
        Image LangFlagPortugueseBrazil { get; }
        Image LangFlagSlovenian { get; }
        Image LangFlagSpanish { get; }
        Image LangFlagSwedish { get; }
        Image LangFlagTurkish { get; }
        /// <summary>
        /// These two members are the only ones typed Icon rather than Image. System.Drawing.Icon
        /// does not derive from Image, so they cannot be passed where an Image is expected without
        /// converting them first, for example with ToBitmap.
        /// </summary>
        Icon AppIcon { get; }
        Icon FeedbackIcon { get; }
        Image AndroidGuide { get; }
        Image AppeGuide { get; }
        Image TvGuide { get; }
        Image XiaoMiTV { get; }
        Image HuaWeiTV { get; }
        Image DangBeiTV { get; }
        Image QiPoTV { get; }
        Image ShaFaTV { get; }
        Image GoogleTV { get; }
        Image NetWorkInfo { get; }
        Image SubTitleBgImage { get; }
        Image GooglePlayImage { get; }
        Image AppStoreImage { get; }
        Image AusInstall { get; }
        Image AusInstallSuccess { get; }
        Image AusInstallFailed { get; }
        Image AusAnimationLoading { get; }
        Image AusTrust { get; }
        Image AusEmploy { get; }
        Image AusInstallLoading { get; }
        Image AusLoadTip { get; }
        Image AusFailed { get; }
        /// <summary>
        /// Connection-mode and device-kind pickers offer only a resting image (spelled Nomal) and a
        /// Hover image, with no Down or Disabled state.
        /// </summary>
        Image UsbNomal { get; }
        Image UsbHover { get; }
        Image WifiNomal { get; }
        Image WifiHover { get; }
        Image AndroidNomal { get; }
        Image AndroidHover { get; }
        Image IosNomal { get; }
        Image IosHover { get; }
        Image TvNomal { get; }
        Image TvHover { get; }
        Image Mirror { get; }
        Image ScreenTip { get; }
        Image ScreenTipHover { get; }
        Image MirrorLoading { get; }
        Image CloudSuccess { get; }
        Image CloudUserArrow { get; }
        Image CloudUserNotes { get; }
        Image CloudUserNotesBg { get; }
        Image CloudUserArrowDown { get; }
        Image CloudVipCrownGray { get; }
        Image CloudAccountHover { get; }
        /// <summary>
        /// This second, smaller set of window-button images is separate from the MainWin families.
        /// It holds only resting images plus RotateDisable, the only disabled image for a rotate
        /// control in the contract.
        /// </summary>
        Image RotateNomal { get; }
        Image MinNomal { get; }
        Image CloseNomal { get; }
        Image RotateDisable { get; }
        Image VipTipImage { get; }
        Image HelpTipNomalImage { get; }
        Image HelpTipHoverImage { get; }
        Image HelpTipDownImage { get; }
        /// <summary>
        /// Each toggle appears as two separate members, an On set and an OnNoTop set, both with
        /// Normal and Hover images. The Full-prefixed pairs repeat this for full screen, so a
        /// caller chooses among four sets from the toggle value and the layout.
        /// </summary>
        Image OnTopNomalImage { get; }
        Image OnTopHoverImage { get; }
        Image OnNoTopNomalImage { get; }
        Image OnNoTopHoverImage { get; }
        Image FullTopNomalImage { get; }
        Image FullTopHoverImage { get; }
        Image FullNoTopNomalImage { get; }
        Image FullNoTopHoverImage { get; }
        Image FullPhoneScreenOffImage { get; }
        /// <summary>
        /// There is one watermark image per language code, eight in all. The contract has no lookup
        /// by code and no default, so choosing one and handling an unlisted language is the
        /// caller's job.
        /// </summary>
        Image WaterMarkZHImage { get; }
        Image WaterMarkJPImage { get; }
        Image WaterMarkDEImage { get; }
        Image WaterMarkFRImage { get; }
        Image WaterMarkESImage { get; }
        Image WaterMarkENImage { get; }
        Image WaterMarkTWImage { get; }
        Image WaterMarkPTImage { get; }
        Image SetPositionNomal { get; }
        Image SetPositionHover { get; }
        Image SetPositionDown { get; }
        /// <summary>
        /// The enabled and disabled looks are two separate members, not states of one family, so
        /// the caller chooses between them by the current setting.
        /// </summary>
        Image IOSReverseEnable { get; }
        Image IOSReverseDisable { get; }
    }
}
