/*
 * Maps named pictures and icons onto fixed entries in the resource classes ResourceMirror and, for
 * the language flags, ResourceLang. Every property is a read-only getter that returns one entry,
 * with no fields, no logic and no shared state, so members can be read in any order and from any
 * place. Most visuals come in state families, such as Normal, Hover, Down and Disabled, with a
 * Fullscreened variant in some families, so a button or tab can pick its image by state. Some
 * states reuse another state's entry, and some members of unrelated families return the same
 * entry. Only the members declared virtual can be replaced by a subclass.
 */
namespace Zenvitor.ZenbeVex {
    
    
    /// <summary>
    ///    Supports a strongly-typed class of resource lookups.
    /// </summary>
    internal class MirrorLargeResourceTable : IResourceTable {
        /// <summary>
        /// Landscape frame. Android, Apple and iPad frames, microphones, home buttons and the brand
        /// logos and icons are virtual; most other members are not, so a subclass can swap only
        /// those.
        /// </summary>
        public virtual System.Drawing.Image AndroidFrameLandscape {
            // Each getter names a resource member directly, so the compiler binds it. Renaming or
            // removing an entry in the resource class breaks the build at this getter; it does not
            // show up as a missing image at run time.
            get {
                // The global:: prefix makes the compiler resolve Zenvitor.ZenbeVex.Resource from
                // the root namespace. A type or member named Zenvitor or Resource declared inside
                // this namespace therefore cannot capture the lookup. Every getter in this class
                // uses the same fully qualified form, so keep it when adding members.
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidMobile2_2x;
            }
        }
        
        /// <summary>
        /// Landscape returns the entry numbered 2 and portrait the entry numbered 1
        /// (androidMobile2_2x and androidMobile1_2x). The two orientations are separate virtual
        /// members, so a subclass that overrides one still gets the other from this table unless it
        /// overrides both.
        /// </summary>
        public virtual System.Drawing.Image AndroidFramePortrait {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidMobile1_2x;
            }
        }
        
        /// <summary>
        /// The microphone picture is virtual on its own, apart from the frames. A subclass can
        /// replace the frames and keep this image, or the reverse.
        /// </summary>
        public virtual System.Drawing.Image AndroidFrameMicrophone {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.android_micphone_2x;
            }
        }
        
        /// <summary>
        /// Unlike the Android frames above, this member and the next three are not virtual. A
        /// subclass that replaces the Android frames still gets these full-screen phone pictures
        /// and backgrounds from ResourceMirror.
        /// </summary>
        public System.Drawing.Image AndroidFullScreenphone {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidfullscreen_2x;
            }
        }
        
        public System.Drawing.Image AndroidFullLandphone {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidfullland_2x;
            }
        }
        
        /// <summary>
        /// The button background and the landscape background below are distinct entries,
        /// fullscreenBtnBg_2x and fullscreenLandBg_2x. Neither property can be overridden.
        /// </summary>
        public System.Drawing.Image AndroidFullScreenButtonBg {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullscreenBtnBg_2x;
            }
        }
        
        public System.Drawing.Image AndroidFullScreenLandBg {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullscreenLandBg_2x;
            }
        }
        
        /// <summary>
        /// The Apple frames keep the same numbering as the Android ones: landscape reads
        /// iphoneMobile2_2x and portrait reads iphoneMobile1_2x. Both are virtual, so each
        /// orientation can be swapped separately.
        /// </summary>
        public virtual System.Drawing.Image AppleFrameLandscape {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphoneMobile2_2x;
            }
        }
        
        public virtual System.Drawing.Image AppleFramePortrait {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphoneMobile1_2x;
            }
        }
        
        /// <summary>
        /// The iPad pair does not use the digit 1 for portrait. Landscape reads ipad2_2x and
        /// portrait reads ipad_2x, which has no digit. When adding a similar device, copy the exact
        /// member names rather than infer them from the Android or iPhone pairs.
        /// </summary>
        public virtual System.Drawing.Image iPadFrameLandscape {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ipad2_2x;
            }
        }
        
        public virtual System.Drawing.Image iPadFramePortrait {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ipad_2x;
            }
        }
        
        /// <summary>
        /// The iPhoneX frames are not virtual, unlike AppleFrameLandscape and AppleFramePortrait. A
        /// subclass that overrides the general Apple frames leaves these two unchanged. Their
        /// resource members end in _18 and _03 instead of _2x, so they must be referenced exactly
        /// as spelled.
        /// </summary>
        public System.Drawing.Image iPhoneXFrameLandscape {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphoneX_18;
            }
        }
        
        public System.Drawing.Image iPhoneXFramePortrait {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphoneX_03;
            }
        }
        
        /// <summary>
        /// The Apple and iPad microphones are separate virtual members with separate entries
        /// (iphone_micphone_2x and ipad_mike_2x). Overriding one does not affect the other.
        /// </summary>
        public virtual System.Drawing.Image AppleFrameMicrophone {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphone_micphone_2x;
            }
        }
        
        public virtual System.Drawing.Image iPadFrameMicrophone {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ipad_mike_2x;
            }
        }
        
        /// <summary>
        /// The main window logo is virtual, so a subclass can replace it without touching any other
        /// main window image.
        /// </summary>
        public virtual System.Drawing.Image MainWinLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.main_win_logo_2x;
            }
        }
        
        /// <summary>
        /// In this family only the Normal state is virtual; Hover and Down stay fixed here. A
        /// subclass that overrides only this member gets a new resting image, while hover and press
        /// still show close_hover_2x and close_down_2x. The Min, Rotate and Off buttons below split
        /// their states the same way.
        /// </summary>
        public virtual System.Drawing.Image MainWinCloseBtnNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.close_2x;
            }
        }
        
        public System.Drawing.Image MainWinCloseBtnHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.close_hover_2x;
            }
        }
        
        public System.Drawing.Image MainWinCloseBtnDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.close_down_2x;
            }
        }
        
        /// <summary>
        /// The minimize button keeps the same split: min_2x can be overridden, but min_hover_2x and
        /// min_down_2x cannot.
        /// </summary>
        public virtual System.Drawing.Image MainWinMinBtnNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.min_2x;
            }
        }
        
        public System.Drawing.Image MainWinMinBtnHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.min_hover_2x;
            }
        }
        
        public System.Drawing.Image MainWinMinBtnDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.min_down_2x;
            }
        }
        
        /// <summary>
        /// The rotate button's Normal state reads mobileUIRotate90Black_2x and is the only virtual
        /// state in its family.
        /// </summary>
        public virtual System.Drawing.Image MainWinRotateBtnNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mobileUIRotate90Black_2x;
            }
        }
        
        public System.Drawing.Image MainWinRotateBtnHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mobileUIRotate90Hover_2x;
            }
        }
        
        /// <summary>
        /// Down returns the same entry as Hover, mobileUIRotate90Hover_2x. Pressing this button
        /// therefore shows the same picture as hovering over it.
        /// </summary>
        public System.Drawing.Image MainWinRotateBtnDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mobileUIRotate90Hover_2x;
            }
        }
        
        /// <summary>
        /// The screen off button follows the same split as Close: closeScreen_2x is virtual, and
        /// the hover and down entries are fixed.
        /// </summary>
        public virtual System.Drawing.Image MainWinOffBtnNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.closeScreen_2x;
            }
        }
        
        public System.Drawing.Image MainWinOffBtnHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.closeScreenHover_2x;
            }
        }
        
        public System.Drawing.Image MainWinOffBtnDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.closeScreenDown_2x;
            }
        }
        
        /// <summary>
        /// Three toolbar backgrounds, one for each layout the names distinguish. Landscape reads
        /// rightBar2_2x, portrait reads rightBar_2x, and the fullscreened layout reads gray_bar_2x.
        /// None of the three is virtual.
        /// </summary>
        public System.Drawing.Image ToolbarBackLandscape {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rightBar2_2x;
            }
        }
        
        public System.Drawing.Image ToolbarBackPortrait {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rightBar_2x;
            }
        }
        
        public System.Drawing.Image ToolbarBackFullscreened {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gray_bar_2x;
            }
        }
        
        /// <summary>
        /// Only the Normal state of the show-toolbar button is virtual. Its Hover and Down states
        /// are fixed, and none of the hide-toolbar states below can be overridden.
        /// </summary>
        public virtual System.Drawing.Image ShowToolbarNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.openMenu_2x;
            }
        }
        
        public System.Drawing.Image ShowToolbarHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.openMenu_hover_2x;
            }
        }
        
        public System.Drawing.Image ShowToolbarDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.openMenu_down_2x;
            }
        }
        
        /// <summary>
        /// The hide-toolbar family uses the closeMenu entries, and the show-toolbar family uses the
        /// openMenu entries. Each has three distinct states and no Disabled state.
        /// </summary>
        public System.Drawing.Image HideToolbarNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.closeMenu_2x;
            }
        }
        
        public System.Drawing.Image HideToolbarHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.closeMenu_hover_2x;
            }
        }
        
        public System.Drawing.Image HideToolbarDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.closeMenu_down_2x;
            }
        }
        
        /// <summary>
        /// In full-screen mode, Show reads the full_screen_arrow2 entries and Hide reads the
        /// full_screen_arrow entries, which have no digit. Swapping these two names between the
        /// families would give each button the other's arrow set.
        /// </summary>
        public System.Drawing.Image ShowToolbarFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_arrow2_normal_2x;
            }
        }
        
        public System.Drawing.Image ShowToolbarFullscreenedHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_arrow2_hover_2x;
            }
        }
        
        public System.Drawing.Image ShowToolbarFullscreenedDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_arrow2_down_2x;
            }
        }
        
        /// <summary>
        /// Hide in full-screen mode has its own three states, each mapped to a distinct
        /// full_screen_arrow entry.
        /// </summary>
        public System.Drawing.Image HideToolbarFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_arrow_normal_2x;
            }
        }
        
        public System.Drawing.Image HideToolbarFullscreenedHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_arrow_hover_2x;
            }
        }
        
        public System.Drawing.Image HideToolbarFullscreenedDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_arrow_down_2x;
            }
        }
        
        /// <summary>
        /// The account button starts the ToolBtn families, which each have Normal, Hover, Down and
        /// Disabled states, and in some families a Fullscreened state as well.
        /// </summary>
        public System.Drawing.Image ToolBtnAccountNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.user_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnAccountHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.user_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnAccountDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.user_down_2x;
            }
        }
        
        /// <summary>
        /// Disabled returns user_2x, the same entry as Normal. A disabled account button is
        /// therefore drawn with the same picture as an enabled one.
        /// </summary>
        public System.Drawing.Image ToolBtnAccountDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.user_2x;
            }
        }
        
        /// <summary>
        /// The screenshot family has a fullscreened variant only for Normal
        /// (full_screenshot_normal_2x). Hover, Down and Disabled use the camera entries in every
        /// mode.
        /// </summary>
        public System.Drawing.Image ToolBtnScreenshotNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.camera_2x;
            }
        }
        
        /// <summary>
        /// The fullscreened variant is a separate member, not a state. Code that wants the
        /// full-screen look must read this property itself; the regular Normal getter does not
        /// switch.
        /// </summary>
        public System.Drawing.Image ToolBtnScreenshotFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screenshot_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnScreenshotHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.camera_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnScreenshotDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.camera_down_2x;
            }
        }
        
        /// <summary>
        /// The screenshot Disabled state has its own entry, camera_disable_2x, unlike Account,
        /// whose Disabled state reuses Normal.
        /// </summary>
        public System.Drawing.Image ToolBtnScreenshotDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.camera_disable_2x;
            }
        }
        
        /// <summary>
        /// The full-screen button has four distinct entries, one for each state. Its Disabled entry
        /// is spelled full_screen_disabled_2x, while most other families use disable.
        /// </summary>
        public System.Drawing.Image ToolBtnFullScreenNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnFullScreenHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnFullScreenDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnFullScreenDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_screen_disabled_2x;
            }
        }
        
        /// <summary>
        /// The origin screen button has three distinct entries for Normal, Hover and Down.
        /// </summary>
        public System.Drawing.Image ToolBtnOriginScreenNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.original_screen_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnOriginScreenHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.original_screen_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnOriginScreenDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.original_screen_down_2x;
            }
        }
        
        /// <summary>
        /// Disabled returns original_screen_normal_2x, the same entry as Normal, so the disabled
        /// button looks like the resting one.
        /// </summary>
        public System.Drawing.Image ToolBtnOriginScreenDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.original_screen_normal_2x;
            }
        }
        
        /// <summary>
        /// The record button has fullscreened variants for Normal and Disabled. Its Hover and Down
        /// states use the recorder entries in every mode.
        /// </summary>
        public System.Drawing.Image ToolBtnRecordNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecordFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_recorder_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecordHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecordDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecordDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_disable_2x;
            }
        }
        
        /// <summary>
        /// The fullscreened Disabled state reads full_recorder_disable_2x, so in full-screen mode
        /// the disabled and resting record buttons look different.
        /// </summary>
        public System.Drawing.Image ToolBtnRecordFullscreenedDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_recorder_disable_2x;
            }
        }
        
        /// <summary>
        /// The record-stop family has four distinct entries and no fullscreened variant. The record
        /// and record-stop buttons are separate families, so switching between them means reading
        /// the other family's property.
        /// </summary>
        public System.Drawing.Image ToolBtnRecordStopNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_stop_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecordStopHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_stop_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecordStopDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_stop_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecordStopDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recorder_stop_disable_2x;
            }
        }
        
        /// <summary>
        /// The Normal resource member is spelled reverseControl__2x, with two underscores, and the
        /// getter must match it exactly or it will not compile. The other three states use single
        /// underscores.
        /// </summary>
        public System.Drawing.Image ToolBtnReverseNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reverseControl__2x;
            }
        }
        
        public System.Drawing.Image ToolBtnReverseHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reverseControl_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnReverseDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reverseControl_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnReverseDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reverseControl_disable_2x;
            }
        }
        
        /// <summary>
        /// The edit button has four distinct entries, one per state, and no fullscreened variant.
        /// </summary>
        public System.Drawing.Image ToolBtnEditNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.edit_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnEditHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.edit_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnEditDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.edit_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnEditDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.edit_disable_2x;
            }
        }
        
        /// <summary>
        /// The whiteboard button, like Record, has fullscreened variants for Normal and Disabled
        /// only. Hover and Down use the whiteboard entries in every mode.
        /// </summary>
        public System.Drawing.Image ToolBtnWhiteBoardNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.whiteboard_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnWhiteBoardFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_whiteboard_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnWhiteBoardHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.whiteboard_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnWhiteBoardDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.whiteboard_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnWhiteBoardDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.whiteboard_disable_2x;
            }
        }
        
        /// <summary>
        /// The fullscreened disabled whiteboard state has its own entry,
        /// full_whiteboard_disable_2x.
        /// </summary>
        public System.Drawing.Image ToolBtnWhiteBoardFullscreenedDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_whiteboard_disable_2x;
            }
        }
        
        /// <summary>
        /// The gift button has distinct Normal, Hover and Down entries.
        /// </summary>
        public System.Drawing.Image ToolBtnGiftNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gift_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnGiftHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gift_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnGiftDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gift_down_2x;
            }
        }
        
        /// <summary>
        /// Disabled returns gift_2x, the same entry as Normal.
        /// </summary>
        public System.Drawing.Image ToolBtnGiftDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gift_2x;
            }
        }
        
        /// <summary>
        /// The numeric suffixes do not run in state order. Normal reads keyboard_2_2x, Hover reads
        /// keyboard_1_2x, Down reads keyboard_2x, and Disabled reads keyboard_3_2x. Copy this
        /// mapping rather than infer it when adding a related family.
        /// </summary>
        public System.Drawing.Image ToolBtnKeyboardNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboard_2_2x;
            }
        }
        
        /// <summary>
        /// The fullscreened Normal state reads keyboardWhite_2x, a name outside the numbered
        /// series.
        /// </summary>
        public System.Drawing.Image ToolBtnKeyboardFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboardWhite_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnKeyboardHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboard_1_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnKeyboardDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboard_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnKeyboardDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboard_3_2x;
            }
        }
        
        /// <summary>
        /// The light-off button's Normal state reads lockScreen_2x, its fullscreened Normal reads
        /// xpBig_2x, and Hover and Down read the lockScreen entries.
        /// </summary>
        public System.Drawing.Image ToolBtnLightOffNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.lockScreen_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnLightOffFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.xpBig_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnLightOffHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.lockScreenHover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnLightOffDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.lockScreenDown_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnLightOffDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gift_2x;
            }
        }
        
        /// <summary>
        /// The screen-off family's resting getter has no Normal suffix in its name. Its entries use
        /// lowercase state words joined without an underscore: screenOffhover_2x, screenOffdown_2x,
        /// screenOffdisable_2x.
        /// </summary>
        public System.Drawing.Image ToolBtnScreenOff {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.screenOff_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnScreenOffHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.screenOffhover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnScreenOffDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.screenOffdown_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnScreenOffDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.screenOffdisable_2x;
            }
        }
        
        /// <summary>
        /// This full-screen screen-off image is a single member with no Hover, Down or Disabled
        /// companions.
        /// </summary>
        public System.Drawing.Image ToolBtnFullScreenOff {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullscreenOff_2x;
            }
        }
        
        /// <summary>
        /// The options button has four distinct set entries, one for each state.
        /// </summary>
        public System.Drawing.Image ToolBtnOptionsNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.set_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnOptionsHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.set_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnOptionsDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.set_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnOptionsDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.set_disable_2x;
            }
        }
        
        /// <summary>
        /// The toolbar open-folder entries carry the tb_ prefix, so they are separate from the
        /// open_folder entries used by BtnOpenFolder further down.
        /// </summary>
        public System.Drawing.Image ToolBtnOpenFolderNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tb_open_folder_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnOpenFolderHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tb_open_folder_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnOpenFolderDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tb_open_folder_down_2x;
            }
        }
        
        /// <summary>
        /// Disabled reuses tb_open_folder_normal_2x, the Normal entry.
        /// </summary>
        public System.Drawing.Image ToolBtnOpenFolderDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tb_open_folder_normal_2x;
            }
        }
        
        /// <summary>
        /// The rotate tool button has only two distinct pictures across its four states.
        /// </summary>
        public System.Drawing.Image ToolBtnRotateNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rotate90_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRotateHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rotate90Hover_2x;
            }
        }
        
        /// <summary>
        /// Down reads rotate90Hover_2x, the same entry as Hover.
        /// </summary>
        public System.Drawing.Image ToolBtnRotateDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rotate90Hover_2x;
            }
        }
        
        /// <summary>
        /// Disabled reads rotate90_2x, the same entry as Normal.
        /// </summary>
        public System.Drawing.Image ToolBtnRotateDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rotate90_2x;
            }
        }
        
        /// <summary>
        /// The home button has four distinct gohome entries. Like Full Screen, it spells its
        /// Disabled entry disabled.
        /// </summary>
        public System.Drawing.Image ToolBtnHomeNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gohome_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnHomeHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gohome_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnHomeDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gohome_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnHomeDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gohome_disabled_2x;
            }
        }
        
        /// <summary>
        /// The back button has four distinct goback entries and follows the same spelling as Home.
        /// </summary>
        public System.Drawing.Image ToolBtnBackNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.goback_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnBackHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.goback_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnBackDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.goback_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnBackDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.goback_disabled_2x;
            }
        }
        
        /// <summary>
        /// The recent button reads the gobackstage entries, with four distinct states.
        /// </summary>
        public System.Drawing.Image ToolBtnRecentNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gobackstage_normal_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecentHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gobackstage_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecentDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gobackstage_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnRecentDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gobackstage_disabled_2x;
            }
        }
        
        /// <summary>
        /// The help button has four distinct entries, and its Disabled entry uses the shorter
        /// disable spelling.
        /// </summary>
        public System.Drawing.Image ToolBtnHelpNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.help_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnHelpHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.help_hover_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnHelpDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.help_down_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnHelpDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.help_disable_2x;
            }
        }
        
        /// <summary>
        /// The simple-mode control has only Normal and Down states, with no Hover or Disabled
        /// member. The property names are spelled SimpleModed.
        /// </summary>
        public System.Drawing.Image SimpleModedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.simpleMode_2x;
            }
        }
        
        public System.Drawing.Image SimpleModedDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.simpleMode_down_2x;
            }
        }
        
        /// <summary>
        /// The purchase control has three states and no Disabled member.
        /// </summary>
        public System.Drawing.Image PurchaseNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.purchase_2x;
            }
        }
        
        public System.Drawing.Image PurchaseHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.purchase_hover_2x;
            }
        }
        
        public System.Drawing.Image PurchaseDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.purchase_down_2x;
            }
        }
        
        /// <summary>
        /// The sub-arrow entries use the same numbered series as the keyboard button. Normal reads
        /// keyboardArrow_2_2x, Hover reads keyboardArrow_1_2x, Down reads keyboardArrow_2x,
        /// Disabled reads keyboardArrow_3_2x, and the full-screen Normal reads
        /// keyboardArrowWhite_2x.
        /// </summary>
        public System.Drawing.Image ToolBtnSubArrowNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboardArrow_2_2x;
            }
        }
        
        /// <summary>
        /// This property is named with Fullscreen, not Fullscreened as in the ToolBtn families.
        /// Code that reads it must use this exact name.
        /// </summary>
        public System.Drawing.Image ToolBtnSubArrowFullscreenNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboardArrowWhite_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnSubArrowHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboardArrow_1_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnSubArrowDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboardArrow_2x;
            }
        }
        
        public System.Drawing.Image ToolBtnSubArrowDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.keyboardArrow_3_2x;
            }
        }
        
        /// <summary>
        /// The phone buttons, Back, Home and Recent, each have Normal, Hover and Down and no
        /// Disabled. None of them is virtual, unlike the iPhone and iPad home buttons below.
        /// </summary>
        public System.Drawing.Image PhoneBtnBackNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.back_2x;
            }
        }
        
        public System.Drawing.Image PhoneBtnBackHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.back_hover_2x;
            }
        }
        
        public System.Drawing.Image PhoneBtnBackDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.back_down_2x;
            }
        }
        
        public System.Drawing.Image PhoneBtnHomeNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.home_2x;
            }
        }
        
        public System.Drawing.Image PhoneBtnHomeHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.home_hover_2x;
            }
        }
        
        public System.Drawing.Image PhoneBtnHomeDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.home_down_2x;
            }
        }
        
        /// <summary>
        /// The phone Recent button reads the recentApk entries, which are separate from the
        /// gobackstage entries of the toolbar Recent button.
        /// </summary>
        public System.Drawing.Image PhoneBtnRecentNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recentApk_2x;
            }
        }
        
        public System.Drawing.Image PhoneBtnRecentHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recentApk_hover_2x;
            }
        }
        
        public System.Drawing.Image PhoneBtnRecentDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.recentApk_down_2x;
            }
        }
        
        /// <summary>
        /// All three iPhone home button states are virtual. A subclass can replace the whole set
        /// and keep the states consistent, which the main window buttons do not allow.
        /// </summary>
        public virtual System.Drawing.Image iPhoneBtnHomeNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphone_home_normal_2x;
            }
        }
        
        public virtual System.Drawing.Image iPhoneBtnHomeHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphone_home_hover_2x;
            }
        }
        
        public virtual System.Drawing.Image iPhoneBtnHomeDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iphone_home_down_2x;
            }
        }
        
        /// <summary>
        /// All three iPad home button states are virtual too, and they are independent of the
        /// iPhone set.
        /// </summary>
        public virtual System.Drawing.Image iPadBtnHomeNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ipad_home_normal_2x;
            }
        }
        
        public virtual System.Drawing.Image iPadBtnHomeHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ipad_home_hover_2x;
            }
        }
        
        public virtual System.Drawing.Image iPadBtnHomeDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ipad_home_down_2x;
            }
        }
        
        /// <summary>
        /// The popup close button has three fixed states, read from the popClose entries.
        /// </summary>
        public System.Drawing.Image PopWindowBtnCloseNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.popClose_2x;
            }
        }
        
        public System.Drawing.Image PopWindowBtnCloseHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.popClose_hover_2x;
            }
        }
        
        public System.Drawing.Image PopWindowBtnCloseDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.popClose_down_2x;
            }
        }
        
        /// <summary>
        /// The about logo is virtual and reads the entry named logo, which has no _2x suffix.
        /// </summary>
        public virtual System.Drawing.Image AboutLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.logo;
            }
        }
        
        /// <summary>
        /// The settings arrow has three states. The setting families below each have Normal, Hover
        /// and Down and no Disabled.
        /// </summary>
        public System.Drawing.Image SetArrowNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setArrow_2x;
            }
        }
        
        public System.Drawing.Image SetArrowHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setArrow_hover_2x;
            }
        }
        
        public System.Drawing.Image SetArrowDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setArrow_down_2x;
            }
        }
        
        /// <summary>
        /// The base settings entries are named setSet.
        /// </summary>
        public System.Drawing.Image SetBaseNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setSet_2x;
            }
        }
        
        public System.Drawing.Image SetBaseHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setSet_hover_2x;
            }
        }
        
        public System.Drawing.Image SetBaseDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setSet_down_2x;
            }
        }
        
        /// <summary>
        /// The capture settings entries are spelled setSreenshot, and the getters must match that
        /// spelling.
        /// </summary>
        public System.Drawing.Image SetCaptureNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setSreenshot_2x;
            }
        }
        
        public System.Drawing.Image SetCaptureHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setSreenshot_hover_2x;
            }
        }
        
        public System.Drawing.Image SetCaptureDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setSreenshot_down_2x;
            }
        }
        
        /// <summary>
        /// The language settings read the setLanguage entries, with three distinct states.
        /// </summary>
        public System.Drawing.Image SetLangNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setLanguage_2x;
            }
        }
        
        public System.Drawing.Image SetLangHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setLanguage_hover_2x;
            }
        }
        
        public System.Drawing.Image SetLangDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setLanguage_down_2x;
            }
        }
        
        /// <summary>
        /// The feedback settings read the setFeedback entries, with three distinct states.
        /// </summary>
        public System.Drawing.Image SetFeedbackNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setFeedback_2x;
            }
        }
        
        public System.Drawing.Image SetFeedbackHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setFeedback_hover_2x;
            }
        }
        
        public System.Drawing.Image SetFeedbackDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setFeedback_down_2x;
            }
        }
        
        /// <summary>
        /// The share settings read the setShare entries, with three distinct states.
        /// </summary>
        public System.Drawing.Image SetShareNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setShare_2x;
            }
        }
        
        public System.Drawing.Image SetShareHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setShare_hover_2x;
            }
        }
        
        public System.Drawing.Image SetShareDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setShare_down_2x;
            }
        }
        
        /// <summary>
        /// The about settings read the setAbout entries, with three distinct states.
        /// </summary>
        public System.Drawing.Image SetAboutNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setAbout_2x;
            }
        }
        
        public System.Drawing.Image SetAboutHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setAbout_hover_2x;
            }
        }
        
        public System.Drawing.Image SetAboutDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setAbout_down_2x;
            }
        }
        
        /// <summary>
        /// The display settings have three states, but only two distinct entries.
        /// </summary>
        public System.Drawing.Image SetDisplayNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.displaySet_2x;
            }
        }
        
        public System.Drawing.Image SetDisplayHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.displaySetHover_2x;
            }
        }
        
        /// <summary>
        /// Down reads displaySetHover_2x, the same entry as Hover.
        /// </summary>
        public System.Drawing.Image SetDisplayDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.displaySetHover_2x;
            }
        }
        
        /// <summary>
        /// This family and the next three, Computer, Privacy and Customer, are declared Down,
        /// Hover, then Nomal. The resting state is spelled Nomal in the property names, so callers
        /// must use that spelling, even though the resource entries use normal.
        /// </summary>
        public System.Drawing.Image SetMobileDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setMobile_down_2x;
            }
        }
        
        public System.Drawing.Image SetMobileHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setMobile_hover_2x;
            }
        }
        
        public System.Drawing.Image SetMobileNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setMobile_normal_2x;
            }
        }
        
        public System.Drawing.Image SetComputerDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setComputer_down_2x;
            }
        }
        
        public System.Drawing.Image SetComputerHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setComputer_hover_2x;
            }
        }
        
        public System.Drawing.Image SetComputerNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setComputer_normal_2x;
            }
        }
        
        public System.Drawing.Image SetPrivacyDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.privacy_down_2x;
            }
        }
        
        public System.Drawing.Image SetPrivacyHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.privacy_hover_2x;
            }
        }
        
        public System.Drawing.Image SetPrivacyNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.privacy_normal_2x;
            }
        }
        
        /// <summary>
        /// The help settings use the same Down, Hover, Normal order as the families above, but
        /// spell the resting state Normal.
        /// </summary>
        public System.Drawing.Image SetHelpDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setHelp_down_2x;
            }
        }
        
        public System.Drawing.Image SetHelpHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setHelp_hover_2x;
            }
        }
        
        public System.Drawing.Image SetHelpNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setHelp_normal_2x;
            }
        }
        
        /// <summary>
        /// The customer entries have no set prefix, unlike the other setting families.
        /// </summary>
        public System.Drawing.Image CustomerDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.customer_down_2x;
            }
        }
        
        public System.Drawing.Image CustomerHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.customer_hover_2x;
            }
        }
        
        public System.Drawing.Image CustomerNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.customer_normal_2x;
            }
        }
        
        /// <summary>
        /// The back-from-settings button reads the setback entries, with three states.
        /// </summary>
        public System.Drawing.Image SetBackNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setback_2x;
            }
        }
        
        public System.Drawing.Image SetBackHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setback_hover_2x;
            }
        }
        
        public System.Drawing.Image SetBackDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setback_down_2x;
            }
        }
        
        /// <summary>
        /// Two USB connection images: USBConnect reads usbConnect_2x, and USBUnConnected further
        /// down reads connectionFailed_2x.
        /// </summary>
        public System.Drawing.Image USBConnect {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.usbConnect_2x;
            }
        }
        
        /// <summary>
        /// Three check box styles, chosen by member name: Rect16 reads check2, Circle16 reads
        /// check3, and Rect14 reads check4. Each has Normal, Hover and Selected; the Selected state
        /// takes the place of Down.
        /// </summary>
        public System.Drawing.Image CheckBoxRect16Normal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check2_normal_2x;
            }
        }
        
        public System.Drawing.Image CheckBoxRect16Hover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check2_hover_2x;
            }
        }
        
        public System.Drawing.Image CheckBoxRect16Selected {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check2_selected_2x;
            }
        }
        
        /// <summary>
        /// The circle check box at size 16 reads the check3 entries.
        /// </summary>
        public System.Drawing.Image CheckBoxCircle16Normal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check3_normal_2x;
            }
        }
        
        public System.Drawing.Image CheckBoxCircle16Hover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check3_hover_2x;
            }
        }
        
        public System.Drawing.Image CheckBoxCircle16Selected {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check3_selected_2x;
            }
        }
        
        /// <summary>
        /// The rectangle check box at size 14 reads the check4 entries.
        /// </summary>
        public System.Drawing.Image CheckBoxRect14Normal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check4_normal_2x;
            }
        }
        
        public System.Drawing.Image CheckBoxRect14Hover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check4_hover_2x;
            }
        }
        
        public System.Drawing.Image CheckBoxRect14Selected {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check4_selected_2x;
            }
        }
        
        /// <summary>
        /// This member is the counterpart to USBConnect above.
        /// </summary>
        public System.Drawing.Image USBUnConnected {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.connectionFailed_2x;
            }
        }
        
        /// <summary>
        /// The connection progress images are the phone, the computer and a flashing dot, each read
        /// from its own entry.
        /// </summary>
        public System.Drawing.Image ConnectingPhone {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.connectingMobile_2x;
            }
        }
        
        public System.Drawing.Image ConnectingComputer {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.connectingComputer_2x;
            }
        }
        
        public System.Drawing.Image ConnectingFlashDot {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.flash_dot_2x;
            }
        }
        
        /// <summary>
        /// The mobile refresh button has three states.
        /// </summary>
        public System.Drawing.Image MobileRefreshNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mobileRefresh_2x;
            }
        }
        
        public System.Drawing.Image MobileRefreshHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mobileRefresh_hover_2x;
            }
        }
        
        public System.Drawing.Image MobileRefreshDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mobileRefresh_down_2x;
            }
        }
        
        /// <summary>
        /// Loading reads loading_2x. LoadingSmall, MirrorLoading and AusInstallLoading further down
        /// read other entries, so changing one loading image leaves the others unchanged.
        /// </summary>
        public System.Drawing.Image Loading {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.loading_2x;
            }
        }
        
        /// <summary>
        /// The platform tabs have only Normal and Selected. The Android Selected state reads a
        /// single entry named for both hover and down.
        /// </summary>
        public System.Drawing.Image TabAndroidNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tabAndroid_2x;
            }
        }
        
        public System.Drawing.Image TabAndroidSelected {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tabAndroid_hover_down_2x;
            }
        }
        
        public System.Drawing.Image TabiOSNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tabApple_2x;
            }
        }
        
        public System.Drawing.Image TabiOSSelected {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tabAppletabAndroid_hover_down_2x;
            }
        }
        
        /// <summary>
        /// The information image is separate from MessageBoxInfo, which reads msgbox_info_2x.
        /// </summary>
        public System.Drawing.Image Information {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.information_2x;
            }
        }
        
        /// <summary>
        /// The message box images are Warn, Question, Info and Error, each from its own msgbox
        /// entry.
        /// </summary>
        public System.Drawing.Image MessageBoxWarn {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.msgbox_warn_2x;
            }
        }
        
        public System.Drawing.Image MessageBoxQuestion {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.msgbox_question_2x;
            }
        }
        
        public System.Drawing.Image MessageBoxInfo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.msgbox_info_2x;
            }
        }
        
        public System.Drawing.Image MessageBoxError {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.msgbox_error_2x;
            }
        }
        
        /// <summary>
        /// The select-folder button has three states and no Disabled state.
        /// </summary>
        public System.Drawing.Image BtnSelectFolderNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.select_folder_normal_2x;
            }
        }
        
        public System.Drawing.Image BtnSelectFolderHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.select_folder_hover_2x;
            }
        }
        
        public System.Drawing.Image BtnSelectFolderDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.select_folder_down_2x;
            }
        }
        
        /// <summary>
        /// BtnOpenFolder reads the open_folder entries, not the tb_open_folder entries of
        /// ToolBtnOpenFolder, so the two buttons can be changed separately.
        /// </summary>
        public System.Drawing.Image BtnOpenFolderNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.open_folder_normal_2x;
            }
        }
        
        public System.Drawing.Image BtnOpenFolderHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.open_folder_hover_2x;
            }
        }
        
        public System.Drawing.Image BtnOpenFolderDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.open_folder_down_2x;
            }
        }
        
        /// <summary>
        /// The floating message close button has three states, read from the pop_message_close
        /// entries.
        /// </summary>
        public System.Drawing.Image FloatCloseBtnNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_message_close_normal_2x;
            }
        }
        
        public System.Drawing.Image FloatCloseBtnHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_message_close_hover_2x;
            }
        }
        
        public System.Drawing.Image FloatCloseBtnDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_message_close_down_2x;
            }
        }
        
        /// <summary>
        /// Of the floating logos only the default one is virtual. The message logo, the call logo
        /// and the call status images below cannot be overridden.
        /// </summary>
        public virtual System.Drawing.Image FloatDefaultLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_alert_logo_2x;
            }
        }
        
        public System.Drawing.Image FloatMessageLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_message_logo_2x;
            }
        }
        
        public System.Drawing.Image FloatCallLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_phone_logo_2x;
            }
        }
        
        /// <summary>
        /// The two call status images are the ringing picture, pop_phone_status_2x, and the on
        /// picture, pop_phone_status_on_2x.
        /// </summary>
        public System.Drawing.Image FloatCallStatusRing {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_phone_status_2x;
            }
        }
        
        public System.Drawing.Image FloatCallStatusOn {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.pop_phone_status_on_2x;
            }
        }
        
        /// <summary>
        /// Each sharing service has only Normal and Hover, with no Down or Disabled member.
        /// </summary>
        public System.Drawing.Image FacebookNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.facebook_2x;
            }
        }
        
        public System.Drawing.Image FacebookHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.facebook_hover_2x;
            }
        }
        
        public System.Drawing.Image TwitterNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.twitter_2x;
            }
        }
        
        public System.Drawing.Image TwitterHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.twitter_hover_2x;
            }
        }
        
        /// <summary>
        /// The google_2x entry is also returned by GoogleTV, so changing that one entry changes
        /// both pictures.
        /// </summary>
        public System.Drawing.Image GooglePlusNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.google_2x;
            }
        }
        
        public System.Drawing.Image GooglePlusHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.google_hover_2x;
            }
        }
        
        public System.Drawing.Image YouTubeNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.youtube_2x;
            }
        }
        
        public System.Drawing.Image YouTubeHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.youtube_hover_2x;
            }
        }
        
        /// <summary>
        /// The LinkedIn entries are named linkin.
        /// </summary>
        public System.Drawing.Image LinkedInNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.linkin_2x;
            }
        }
        
        public System.Drawing.Image LinkedInHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.linkin_hover_2x;
            }
        }
        
        /// <summary>
        /// The Douban entries are named dou, and Sina Weibo below reads the sina entries.
        /// </summary>
        public System.Drawing.Image DoubanNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dou_2x;
            }
        }
        
        public System.Drawing.Image DoubanHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dou_hover_2x;
            }
        }
        
        public System.Drawing.Image SinaWeiboNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.sina_2x;
            }
        }
        
        public System.Drawing.Image SinaWeiboHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.sina_hover_2x;
            }
        }
        
        /// <summary>
        /// QZone reads the qqkj entries, QQ reads qq, and Tencent Weibo reads qqwb. All three are
        /// separate pairs.
        /// </summary>
        public System.Drawing.Image QZoneNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.qqkj_2x;
            }
        }
        
        public System.Drawing.Image QZoneHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.qqkj_hover_2x;
            }
        }
        
        public System.Drawing.Image QQNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.qq_2x;
            }
        }
        
        public System.Drawing.Image QQHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.qq_hover_2x;
            }
        }
        
        public System.Drawing.Image TencentWeiboNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.qqwb_2x;
            }
        }
        
        public System.Drawing.Image TencentWeiboHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.qqwb_hover_2x;
            }
        }
        
        /// <summary>
        /// Youdao and Mail complete the sharing set, each with Normal and Hover.
        /// </summary>
        public System.Drawing.Image YoudaoNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.youdao_2x;
            }
        }
        
        public System.Drawing.Image YoudaoHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.youdao_hover_2x;
            }
        }
        
        public System.Drawing.Image MailNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.email_2x;
            }
        }
        
        public System.Drawing.Image MailHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.email_hover_2x;
            }
        }
        
        /// <summary>
        /// Two menu item images: buy_2x, and check_selected_2x for a checked item. The checked
        /// image is an entry of its own, apart from the check box Selected images above.
        /// </summary>
        public System.Drawing.Image MenuItemBuy {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.buy_2x;
            }
        }
        
        public System.Drawing.Image MenuItemChecked {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.check_selected_2x;
            }
        }
        
        /// <summary>
        /// VIPTipLogo reads cute_2x. AccountAvatarDefault further down reads cute_avatar_2x, a
        /// separate entry.
        /// </summary>
        public System.Drawing.Image VIPTipLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.cute_2x;
            }
        }
        
        /// <summary>
        /// The register logo is virtual. RegisterIcon and RegisterAward further down are not.
        /// </summary>
        public virtual System.Drawing.Image RegisterLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.register_logo_2x;
            }
        }
        
        /// <summary>
        /// Tick reads right_2x, and Dot reads listDot_2x.
        /// </summary>
        public System.Drawing.Image Tick {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.right_2x;
            }
        }
        
        public System.Drawing.Image Dot {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.listDot_2x;
            }
        }
        
        /// <summary>
        /// The account and gift alert markers read top_alert_2x and gift_dot_2x.
        /// </summary>
        public System.Drawing.Image AccountAlert {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.top_alert_2x;
            }
        }
        
        public System.Drawing.Image GiftAlert {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.gift_dot_2x;
            }
        }
        
        /// <summary>
        /// The watermark logo has a resting and a hover image.
        /// </summary>
        public System.Drawing.Image WaterMarkLogo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.watermark_logo_2x;
            }
        }
        
        public System.Drawing.Image WaterMarkLogoHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.watermark_logo_hover_2x;
            }
        }
        
        /// <summary>
        /// These two entries end in _x2 rather than _2x, and the getters must keep that spelling.
        /// </summary>
        public System.Drawing.Image RegisterIcon {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.key_x2;
            }
        }
        
        public System.Drawing.Image RegisterAward {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.award_x2;
            }
        }
        
        /// <summary>
        /// The sizing gripper has three states, read from the scale entries.
        /// </summary>
        public System.Drawing.Image SizingGripperNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.scale_normal_2x;
            }
        }
        
        public System.Drawing.Image SizingGripperHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.scale_hover_2x;
            }
        }
        
        public System.Drawing.Image SizingGripperDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.scale_down_2x;
            }
        }
        
        /// <summary>
        /// The USB port and USB mode icons read usb_icon_2x and transfer_icon_2x.
        /// </summary>
        public System.Drawing.Image UsbPort {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.usb_icon_2x;
            }
        }
        
        public System.Drawing.Image UsbMode {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.transfer_icon_2x;
            }
        }
        
        /// <summary>
        /// The alert and info tips read alert_tip_2x and info_tip_2x.
        /// </summary>
        public System.Drawing.Image AlertTip {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.alert_tip_2x;
            }
        }
        
        public System.Drawing.Image InfoTip {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.info_tip_2x;
            }
        }
        
        /// <summary>
        /// The whiteboard operation background has only landscape and portrait, reading
        /// boardMenuBg2_2x and boardMenuBg_2x. The color background below adds a fullscreened
        /// image.
        /// </summary>
        public System.Drawing.Image WhiteBoardOperBackLandscape {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.boardMenuBg2_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardOperBackPortrait {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.boardMenuBg_2x;
            }
        }
        
        /// <summary>
        /// The color menu backgrounds are landscape colorMenu2_2x, portrait colorMenu_2x and
        /// fullscreened colorMenu_fs_2x.
        /// </summary>
        public System.Drawing.Image WhiteBoardColorBackLandscape {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.colorMenu2_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardColorBackPortrait {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.colorMenu_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardColorBackFullscreened {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.colorMenu_fs_2x;
            }
        }
        
        /// <summary>
        /// The whiteboard dropdown's Normal, Hover and Down read the same dropDown entries as
        /// DropdownNormal, DropdownHover and DropdownDown further down. Only the whiteboard family
        /// has a fullscreened Normal.
        /// </summary>
        public System.Drawing.Image WhiteBoardDropdownNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropDown_normal_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardDropdownFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_dropDown_normal_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardDropdownHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropDown_hover_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardDropdownDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropDown_down_2x;
            }
        }
        
        /// <summary>
        /// Undo reads the revoked entries. It has five members: Normal, fullscreened Normal, Hover,
        /// Down and Disabled. There is no fullscreened Disabled.
        /// </summary>
        public System.Drawing.Image WhiteBoardUndoNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.revoked_normal_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardUndoFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_revoked_normal_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardUndoHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.revoked_hover_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardUndoDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.revoked_down_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardUndoDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.revoked_disable_2x;
            }
        }
        
        /// <summary>
        /// Clear reads the reset entries and has the same five members as Undo.
        /// </summary>
        public System.Drawing.Image WhiteBoardClearNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reset_normal_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardClearFullscreenedNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.full_reset_normal_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardClearHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reset_hover_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardClearDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reset_down_2x;
            }
        }
        
        public System.Drawing.Image WhiteBoardClearDisabled {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.reset_disable_2x;
            }
        }
        
        /// <summary>
        /// The default account avatar reads cute_avatar_2x.
        /// </summary>
        public System.Drawing.Image AccountAvatarDefault {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.cute_avatar_2x;
            }
        }
        
        /// <summary>
        /// The VIP crown has a normal and a gray picture. The gray entry, vip_gray_2x, is also
        /// returned by CloudVipCrownGray.
        /// </summary>
        public System.Drawing.Image VipCrownNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.vip_normal_2x;
            }
        }
        
        public System.Drawing.Image VipCrownGray {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.vip_gray_2x;
            }
        }
        
        /// <summary>
        /// The rectangular popup icon is virtual, while its three close button states below are
        /// fixed.
        /// </summary>
        public virtual System.Drawing.Image RectPopupIcon {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_logo_2x;
            }
        }
        
        public System.Drawing.Image RectPopupCloseBtnNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_close_normal_2x;
            }
        }
        
        public System.Drawing.Image RectPopupCloseBtnHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_close_hover_2x;
            }
        }
        
        public System.Drawing.Image RectPopupCloseBtnDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_close_down_2x;
            }
        }
        
        /// <summary>
        /// The login tips come as OK/NO pairs for Android, Apple and the dot, plus a single VIP
        /// image. The Apple pair reads the login_mac entries.
        /// </summary>
        public System.Drawing.Image LoginTipAndroidOK {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_android_ok_2x;
            }
        }
        
        public System.Drawing.Image LoginTipAndroidNO {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_android_no_2x;
            }
        }
        
        public System.Drawing.Image LoginTipAppleOK {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_mac_ok_2x;
            }
        }
        
        public System.Drawing.Image LoginTipAppleNO {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_mac_no_2x;
            }
        }
        
        public System.Drawing.Image LoginTipDotOK {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_dot_ok_2x;
            }
        }
        
        public System.Drawing.Image LoginTipDotNO {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_dot_no_2x;
            }
        }
        
        public System.Drawing.Image LoginTipVIP {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.login_vip_2x;
            }
        }
        
        /// <summary>
        /// Prompt, the phone desktop background, the small loader, the QR code button and the small
        /// VIP mark each read a single entry.
        /// </summary>
        public System.Drawing.Image Prompt {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.prompt_2x;
            }
        }
        
        public System.Drawing.Image PhoneDesktopBack {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.phoneDesktop_2x;
            }
        }
        
        public System.Drawing.Image LoadingSmall {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.loadingSmall_2x;
            }
        }
        
        public System.Drawing.Image QRCodeButton {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.codeImg_2x;
            }
        }
        
        public System.Drawing.Image SmallVIP {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.small_vip_2x;
            }
        }
        
        /// <summary>
        /// The remote connecter close button has only Normal and Hover.
        /// </summary>
        public System.Drawing.Image RemoteConnecterCloseNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_tclose_2x;
            }
        }
        
        public System.Drawing.Image RemoteConnecterCloseHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_tcloseHover_2x;
            }
        }
        
        /// <summary>
        /// Only the Show pair is virtual in the remote connecter panel. Hide, Close and Phone stay
        /// fixed, so a subclass can restyle the show tab alone.
        /// </summary>
        public virtual System.Drawing.Image RemoteConnecterShowNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_rightFloat_2x;
            }
        }
        
        public virtual System.Drawing.Image RemoteConnecterShowHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_rightFloatHover_2x;
            }
        }
        
        /// <summary>
        /// Hide reads the rc_floatTab entries, with Normal and Hover.
        /// </summary>
        public System.Drawing.Image RemoteConnecterHideNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_floatTab_2x;
            }
        }
        
        public System.Drawing.Image RemoteConnecterHideHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_floatTabHover_2x;
            }
        }
        
        /// <summary>
        /// The phone link button reads the rc_linkMobile entries, with Normal and Hover.
        /// </summary>
        public System.Drawing.Image RemoteConnecterPhoneNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_linkMobile_2x;
            }
        }
        
        public System.Drawing.Image RemoteConnecterPhoneHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rc_linkMobileHover_2x;
            }
        }
        
        /// <summary>
        /// InstallDriver, PreciseGame and HardwareAds each map to one entry. HardwareAds reads
        /// solicitName_2x.
        /// </summary>
        public System.Drawing.Image InstallDriver {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.installDriver_2x;
            }
        }
        
        public System.Drawing.Image PreciseGame {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.precisegame_2x;
            }
        }
        
        public System.Drawing.Image HardwareAds {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.solicitName_2x;
            }
        }
        
        /// <summary>
        /// These three read the same dropDown entries as the WhiteBoardDropdown members above.
        /// Replacing an entry in ResourceMirror therefore changes both dropdowns.
        /// </summary>
        public System.Drawing.Image DropdownNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropDown_normal_2x;
            }
        }
        
        public System.Drawing.Image DropdownHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropDown_hover_2x;
            }
        }
        
        public System.Drawing.Image DropdownDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropDown_down_2x;
            }
        }
        
        /// <summary>
        /// The arrow entries differ in case. Normal reads dropDownArrow_2x, while Hover and Down
        /// read dropdownArrowHover_2x and dropdownArrowDown_2x. C# member names are case-sensitive,
        /// so each must be spelled exactly.
        /// </summary>
        public System.Drawing.Image DropdownArrowNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropDownArrow_2x;
            }
        }
        
        public System.Drawing.Image DropdownArrowHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropdownArrowHover_2x;
            }
        }
        
        public System.Drawing.Image DropdownArrowDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dropdownArrowDown_2x;
            }
        }
        
        /// <summary>
        /// The device list images are Android, Apple and TV, each with Normal and Hover.
        /// </summary>
        public System.Drawing.Image ListAndroidNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.list_android_2x;
            }
        }
        
        public System.Drawing.Image ListAndroidHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.list_android_hover_2x;
            }
        }
        
        public System.Drawing.Image ListAppleNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.list_apple_2x;
            }
        }
        
        public System.Drawing.Image ListAppleHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.list_apple_hover_2x;
            }
        }
        
        public System.Drawing.Image ListTvNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.list_tv_2x;
            }
        }
        
        public System.Drawing.Image ListTvHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.list_tv_hover_2x;
            }
        }
        
        /// <summary>
        /// The tab icons are Android, iOS and TV, each with Normal and Hover. They are separate
        /// from the TabAndroid and TabiOS images above, which use Normal and Selected.
        /// </summary>
        public System.Drawing.Image TabIconAndroidNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidIcon_2x;
            }
        }
        
        public System.Drawing.Image TabIconAndroidHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidIconHover_2x;
            }
        }
        
        public System.Drawing.Image TabIconiOSNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iosIcon_2x;
            }
        }
        
        public System.Drawing.Image TabIconiOSHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iosIconHover_2x;
            }
        }
        
        public System.Drawing.Image TabIconTvNormal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tvIcon_2x;
            }
        }
        
        public System.Drawing.Image TabIconTvHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tvIconHover_2x;
            }
        }
        
        /// <summary>
        /// ComputerToTV reads tvComputerSameWifi_2x.
        /// </summary>
        public System.Drawing.Image ComputerToTV {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tvComputerSameWifi_2x;
            }
        }
        
        /// <summary>
        /// From here through LangFlagTurkish, each getter reads ResourceLang instead of
        /// ResourceMirror. Flag images therefore live in a separate resource class, and adding a
        /// language needs an entry there and a getter here.
        /// </summary>
        public System.Drawing.Image LangFlagChineseSimplified {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.zh_2x;
            }
        }
        
        public System.Drawing.Image LangFlagChineseTraditional {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.tw_2x;
            }
        }
        
        public System.Drawing.Image LangFlagCzech {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.ce_2x;
            }
        }
        
        public System.Drawing.Image LangFlagDanish {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.da_2x;
            }
        }
        
        public System.Drawing.Image LangFlagDutch {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.ne_2x;
            }
        }
        
        public System.Drawing.Image LangFlagEnglish {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.en_2x;
            }
        }
        
        public System.Drawing.Image LangFlagFinnish {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.su_2x;
            }
        }
        
        public System.Drawing.Image LangFlagFrench {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.fr_2x;
            }
        }
        
        public System.Drawing.Image LangFlagGerman {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.de_2x;
            }
        }
        
        public System.Drawing.Image LangFlagGreek {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.ey_2x;
            }
        }
        
        public System.Drawing.Image LangFlagHungarian {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.ma_2x;
            }
        }
        
        public System.Drawing.Image LangFlagItalian {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.it_2x;
            }
        }
        
        public System.Drawing.Image LangFlagJapanese {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.jp_2x;
            }
        }
        
        public System.Drawing.Image LangFlagNorwegian {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.no_2x;
            }
        }
        
        public System.Drawing.Image LangFlagPolish {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.po_2x;
            }
        }
        
        public System.Drawing.Image LangFlagPortuguese {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.pt_2x;
            }
        }
        
        /// <summary>
        /// The Brazilian Portuguese flag reads por_2x, a different entry from the plain Portuguese
        /// flag's pt_2x.
        /// </summary>
        public System.Drawing.Image LangFlagPortugueseBrazil {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.por_2x;
            }
        }
        
        public System.Drawing.Image LangFlagSlovenian {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.sl_2x;
            }
        }
        
        public System.Drawing.Image LangFlagSpanish {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.es_2x;
            }
        }
        
        public System.Drawing.Image LangFlagSwedish {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.sv_2x;
            }
        }
        
        public System.Drawing.Image LangFlagTurkish {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceLang.tu_2x;
            }
        }
        
        /// <summary>
        /// VipTip reads vip_tip_2x. VipTipImage further down reads vip_2x, and VIPTipLogo above
        /// reads cute_2x, so these are three different pictures.
        /// </summary>
        public System.Drawing.Image VipTip {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.vip_tip_2x;
            }
        }
        
        /// <summary>
        /// AppIcon and FeedbackIcon return System.Drawing.Icon rather than Image, so they fit
        /// icon-typed slots. Both read ico_mirror, but they are separate virtual members, so a
        /// subclass can give one a different icon without changing the other.
        /// </summary>
        public virtual System.Drawing.Icon AppIcon {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ico_mirror;
            }
        }
        
        public virtual System.Drawing.Icon FeedbackIcon {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ico_mirror;
            }
        }
        
        /// <summary>
        /// The TV brand images each read their own entry, except GoogleTV, which shares google_2x
        /// with GooglePlusNormal.
        /// </summary>
        public System.Drawing.Image XiaoMiTV {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.xiaomi_2x;
            }
        }
        
        public System.Drawing.Image HuaWeiTV {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.huawei_2x;
            }
        }
        
        public System.Drawing.Image DangBeiTV {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.dangbei_2x;
            }
        }
        
        public System.Drawing.Image QiPoTV {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.qipo_2x;
            }
        }
        
        public System.Drawing.Image ShaFaTV {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.shafa_2x;
            }
        }
        
        public System.Drawing.Image GoogleTV {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.google_2x;
            }
        }
        
        /// <summary>
        /// The store badges are read from googlePlay_2x and appstore_2x.
        /// </summary>
        public System.Drawing.Image GooglePlayImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.googlePlay_2x;
            }
        }
        
        public System.Drawing.Image AppStoreImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.appstore_2x;
            }
        }
        
        /// <summary>
        /// The three guide images are Android, Apple and TV. The Apple property is spelled
        /// AppeGuide, and callers must use that name.
        /// </summary>
        public System.Drawing.Image AndroidGuide {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidguide_2x;
            }
        }
        
        public System.Drawing.Image AppeGuide {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.appleguide_2x;
            }
        }
        
        public System.Drawing.Image TvGuide {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tvguide_2x;
            }
        }
        
        /// <summary>
        /// The network info background and the subtitle background read networkbg_2x and
        /// guidtitle_2x.
        /// </summary>
        public System.Drawing.Image NetWorkInfo {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.networkbg_2x;
            }
        }
        
        public System.Drawing.Image SubTitleBgImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.guidtitle_2x;
            }
        }
        
        /// <summary>
        /// The install screens have separate entries for install, success and failure.
        /// AusInstallFailed reads ausInstallfail_2x, and AusFailed further down reads ausfailed_2x,
        /// so the two failure images can differ.
        /// </summary>
        public System.Drawing.Image AusInstall {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausInstall_2x;
            }
        }
        
        public System.Drawing.Image AusInstallSuccess {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausInstallSuccess_2x;
            }
        }
        
        public System.Drawing.Image AusInstallFailed {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausInstallfail_2x;
            }
        }
        
        /// <summary>
        /// This entry, ausAnimationLoading, has no _2x suffix.
        /// </summary>
        public System.Drawing.Image AusAnimationLoading {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausAnimationLoading;
            }
        }
        
        /// <summary>
        /// AusTrust, AusEmploy, AusInstallLoading and AusLoadTip each map to one aus entry.
        /// </summary>
        public System.Drawing.Image AusTrust {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.austrust_2x;
            }
        }
        
        public System.Drawing.Image AusEmploy {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausemploy_2x;
            }
        }
        
        public System.Drawing.Image AusInstallLoading {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausloading_2x;
            }
        }
        
        public System.Drawing.Image AusLoadTip {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausloadTip_2x;
            }
        }
        
        public System.Drawing.Image AusFailed {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.ausfailed_2x;
            }
        }
        
        /// <summary>
        /// The connection type pairs are USB, Wi-Fi, Android, iOS and TV. Each has a Nomal and a
        /// Hover member, spelled Nomal in both property and entry names.
        /// </summary>
        public System.Drawing.Image UsbNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.usbNomal_2x;
            }
        }
        
        public System.Drawing.Image UsbHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.usbHover_2x;
            }
        }
        
        public System.Drawing.Image WifiNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.wifiNomal_2x;
            }
        }
        
        public System.Drawing.Image WifiHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.wifiHover_2x;
            }
        }
        
        public System.Drawing.Image AndroidNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidNomal_2x;
            }
        }
        
        public System.Drawing.Image AndroidHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.androidHover_2x;
            }
        }
        
        public System.Drawing.Image IosNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iosNomal_2x;
            }
        }
        
        public System.Drawing.Image IosHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iosHover_2x;
            }
        }
        
        public System.Drawing.Image TvNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tvNomal_2x;
            }
        }
        
        public System.Drawing.Image TvHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.tvHover_2x;
            }
        }
        
        /// <summary>
        /// Mirror reads mirror_2x. ScreenTip has a resting image and a hover image.
        /// </summary>
        public System.Drawing.Image Mirror {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mirror_2x;
            }
        }
        
        public System.Drawing.Image ScreenTip {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.screenTip_2x;
            }
        }
        
        public System.Drawing.Image ScreenTipHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.screenTipHover_2x;
            }
        }
        
        /// <summary>
        /// MirrorLoading reads mirrorload_2x, separate from the other loading images.
        /// </summary>
        public System.Drawing.Image MirrorLoading {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mirrorload_2x;
            }
        }
        
        /// <summary>
        /// The cloud images start here: a success mark, user arrows and note images, including a
        /// background and a down arrow.
        /// </summary>
        public System.Drawing.Image CloudSuccess {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.cloudSuccess_2x;
            }
        }
        
        public System.Drawing.Image CloudUserArrow {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.userArrow_2x;
            }
        }
        
        public System.Drawing.Image CloudUserNotes {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.userNotes_2x;
            }
        }
        
        public System.Drawing.Image CloudUserNotesBg {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.userNotesbg_2x;
            }
        }
        
        public System.Drawing.Image CloudUserArrowDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.userArrowDown_2x;
            }
        }
        
        /// <summary>
        /// These two cloud members reuse entries from other families. CloudVipCrownGray reads
        /// vip_gray_2x, like VipCrownGray, and CloudAccountHover reads user_hover_2x, like
        /// ToolBtnAccountHover.
        /// </summary>
        public System.Drawing.Image CloudVipCrownGray {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.vip_gray_2x;
            }
        }
        
        public System.Drawing.Image CloudAccountHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.user_hover_2x;
            }
        }
        
        /// <summary>
        /// The resting rotate, minimize and close images read the rotateNomal, minNomal and
        /// closeNomal entries. These are separate from the MainWin button families above.
        /// </summary>
        public System.Drawing.Image RotateNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.rotateNomal_2x;
            }
        }
        
        public System.Drawing.Image MinNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.minNomal_2x;
            }
        }
        
        public System.Drawing.Image CloseNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.closeNomal_2x;
            }
        }
        
        /// <summary>
        /// RotateDisable reads mobileUIRotateDisable_2x, a disabled rotate image with no
        /// counterpart in the MainWinRotateBtn family.
        /// </summary>
        public System.Drawing.Image RotateDisable {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.mobileUIRotateDisable_2x;
            }
        }
        
        public System.Drawing.Image VipTipImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.vip_2x;
            }
        }
        
        /// <summary>
        /// The help tip Normal entry is spelled helpTip_normal2x, with no underscore before 2x. Its
        /// Hover and Down entries keep the underscore.
        /// </summary>
        public System.Drawing.Image HelpTipNomalImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.helpTip_normal2x;
            }
        }
        
        public System.Drawing.Image HelpTipHoverImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.helpTip_hover_2x;
            }
        }
        
        public System.Drawing.Image HelpTipDownImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.helpTip_down_2x;
            }
        }
        
        /// <summary>
        /// The on-top toggle has four pairs: on top, not on top, and the same two in full screen.
        /// Each pair has only Nomal and Hover.
        /// </summary>
        public System.Drawing.Image OnTopNomalImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.topNomal_2x;
            }
        }
        
        public System.Drawing.Image OnTopHoverImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.topHover_2x;
            }
        }
        
        public System.Drawing.Image OnNoTopNomalImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.noTopNomal_2x;
            }
        }
        
        public System.Drawing.Image OnNoTopHoverImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.noTopHover_2x;
            }
        }
        
        public System.Drawing.Image FullTopNomalImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullTopNomal_2x;
            }
        }
        
        public System.Drawing.Image FullTopHoverImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullTopHover_2x;
            }
        }
        
        public System.Drawing.Image FullNoTopNomalImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullNoTopNomal_2x;
            }
        }
        
        public System.Drawing.Image FullNoTopHoverImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullNoTopHover_2x;
            }
        }
        
        /// <summary>
        /// FullPhoneScreenOffImage reads fullPhoneScreenOff_2x.
        /// </summary>
        public System.Drawing.Image FullPhoneScreenOffImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.fullPhoneScreenOff_2x;
            }
        }
        
        /// <summary>
        /// The eight watermark images, one per language code in the member name, come from
        /// ResourceMirror, not ResourceLang, and their entries have no _2x suffix.
        /// </summary>
        public System.Drawing.Image WaterMarkZHImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkZH;
            }
        }
        
        public System.Drawing.Image WaterMarkJPImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkJP;
            }
        }
        
        public System.Drawing.Image WaterMarkDEImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkDE;
            }
        }
        
        public System.Drawing.Image WaterMarkFRImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkFR;
            }
        }
        
        public System.Drawing.Image WaterMarkESImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkES;
            }
        }
        
        public System.Drawing.Image WaterMarkENImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkEN;
            }
        }
        
        public System.Drawing.Image WaterMarkTWImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkTW;
            }
        }
        
        public System.Drawing.Image WaterMarkPTImage {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.waterMarkPT;
            }
        }
        
        /// <summary>
        /// The position setting button has three states, spelled Nomal, Hover and Down.
        /// </summary>
        public System.Drawing.Image SetPositionNomal {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setPosition_2x;
            }
        }
        
        public System.Drawing.Image SetPositionHover {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setPositionHover_2x;
            }
        }
        
        public System.Drawing.Image SetPositionDown {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.setPositionDown_2x;
            }
        }
        
        /// <summary>
        /// The iOS reverse control has only enabled and disabled images, with no hover or down
        /// state.
        /// </summary>
        public System.Drawing.Image IOSReverseEnable {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iosReverseEnable_2x;
            }
        }
        
        public System.Drawing.Image IOSReverseDisable {
            get {
                return global::Zenvitor.ZenbeVex.Resource.ResourceMirror.iosReverseDisable_2x;
            }
        }
    }
}
