/*
 * Draws and lays out a framed mirror window in one of three layouts: the IsiPad flag, the
 * IsiPhoneX flag, or the standard layout when neither is set. Each layout also has a portrait and
 * a landscape form chosen by IsLandscape. The base MirrorForm reads the overridden properties
 * (pads, button rectangles, images and sizes) whenever it paints, hit-tests or sizes the window.
 * Most offsets go through DpiHelper. The standard layout also multiplies them by StretchFactor
 * when ShouldUseV3Stretch holds, while IsiPhoneX scales them by the window's size over
 * FrameImageActualSize. Changing IsiPhoneX or fullscreen swaps which of this form and ContentForm
 * owns the other. Pressing the home area can send a HOME button through BleControlService.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.KeyboardMouse;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// None of the getters cache anything: every read recomputes from the current Width, Height,
    /// IsLandscape and flags, so a resize or rotation takes effect on the next paint or hit-test.
    /// Most getters test IsiPad before IsiPhoneX, so when both are true the IsiPad branch wins
    /// there. The button images, CornerRadius, UpdateOwner and CalcSizeForShow test only IsiPhoneX.
    /// </summary>
    public class AppleMirrorForm : MirrorForm
    {
        /// <summary>
        /// Backing field for IsiPhoneX; it is written only through the property setter, so that
        /// OnIsiPhoneXChanged runs on every change.
        /// </summary>
        private bool isiPhoneX;

        /// <summary>
        /// Selects the V3 stretch drawing and the StretchFactor scaling used by many rectangles
        /// below. It is true only for the standard layout in portrait when the window is narrower
        /// than the scaled default width, so crossing that width switches between two scaling
        /// modes.
        /// </summary>
        public override bool ShouldUseV3Stretch
        {
            get
            {
                return !IsiPad && !IsiPhoneX && !IsLandscape && Width < WinDefaultSize.Width;
            }
        }

        public AppleMirrorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Recording is offered only while a content form exists and reports that it is mirroring.
        /// </summary>
        protected override bool SupportRecording
        {
            get
            {
                return ContentForm != null && ContentForm.Mirroring;
            }
        }
        /// <summary>
        /// The IsiPhoneX layout has no TitleRect or IconRect, and the base is told to show the
        /// title regardless.
        /// </summary>
        protected override bool AlwaysShowTitle
        {
            get
            {
                return IsiPhoneX;
            }
        }
        /// <summary>
        /// Plain auto-property with no change hook. Unlike IsiPhoneX, setting it does not re-show
        /// the window; the new layout appears when the getters are next read.
        /// </summary>
        public bool IsiPad { get; set; }
        public bool IsiPhoneX
        {
            get
            {
                return isiPhoneX;
            }
            set
            {
                // Only a real change triggers the owner swap and window re-show; assigning the
                // same value again does nothing.
                if (isiPhoneX != value)
                {
                    isiPhoneX = value;
                    OnIsiPhoneXChanged();
                }
            }
        }
        /// <summary>
        /// Fixed value that is not DPI-scaled: 5 for IsiPhoneX, 0 otherwise.
        /// </summary>
        public float CornerRadius
        {
            get
            {
                if (IsiPhoneX)
                {
                    return 5f;
                }
                return 0;
            }
        }

        /// <summary>
        /// Reference dimensions of the frame artwork, always given portrait-shaped (width smaller
        /// than height). Landscape code therefore divides a landscape width by the Height value,
        /// and a landscape height by the Width value.
        /// </summary>
        public override SizeF FrameImageActualSize
        {
            get
            {
                if (IsiPad)
                {
                    return new SizeF(1143, 1479);
                }

                if (IsiPhoneX)
                {
                    return new SizeF(577, 1212);
                }

                return new SizeF(783, 1531);
            }
        }

        /// <summary>
        /// Source margins for JiuGongTransform, in the artwork's own units and not DPI-scaled. For
        /// IsiPad and the standard layout, the landscape pad is the portrait pad with its sides
        /// moved one place: for example, IsiPad portrait top 244 becomes landscape left 244.
        /// </summary>
        private Padding FrameImagePadThis
        {
            get
            {
                if (IsiPad)
                {
                    return IsLandscape ? new Padding(244, 236, 288, 232) : new Padding(232, 244, 236, 288);
                }

                if (IsiPhoneX)
                {
                    return IsLandscape ? new Padding(552, 160, 400, 160) : new Padding(160, 522, 160, 300);
                }

                return IsLandscape ? new Padding(552, 160, 400, 160) : new Padding(160, 552, 160, 400);
            }
        }

        /// <summary>
        /// Margins for the V3 stretch path, shared by every layout. ContentV3Pad and
        /// CalcSizeForShow shrink them in proportion to the window width.
        /// </summary>
        private Padding FrameImageV3PadThis
        {
            get
            {
                return IsLandscape ? new Padding(196, 40, 210, 34) : new Padding(34, 196, 40, 210);
            }
        }

        /// <summary>
        /// Destination margins paired with FrameImagePadThis in JiuGongTransform. Before DPI
        /// scaling they are half the source margins: for example, standard portrait top 552 becomes
        /// 276 and IsiPad left 232 becomes 116. The IsiPhoneX branch returns the same values as the
        /// standard one.
        /// </summary>
        private Padding FrameWindowPadThis
        {
            get
            {
                if (IsiPad)
                {
                    return IsLandscape ? DpiHelper.GetScaledPadding(122, 118, 144, 116) : DpiHelper.GetScaledPadding(116, 122, 118, 144);
                }

                if (IsiPhoneX)
                {
                    return IsLandscape ? DpiHelper.GetScaledPadding(276, 80, 200, 80) : DpiHelper.GetScaledPadding(80, 276, 80, 200);
                }

                return IsLandscape ? DpiHelper.GetScaledPadding(276, 80, 200, 80) : DpiHelper.GetScaledPadding(80, 276, 80, 200);
            }
        }

        /// <summary>
        /// IsiPhoneX has no physical button area, so it gets Size.Empty; HomeButtonRect returns
        /// Rectangle.Empty for that case before using this size.
        /// </summary>
        private Size PhoneButtonSize
        {
            get
            {
                if (IsiPad)
                {
                    return DpiHelper.GetScaledSize(30, 30);
                }

                if (IsiPhoneX)
                {
                    return Size.Empty;
                }

                return DpiHelper.GetScaledSize(52, 52);
            }
        }

        /// <summary>
        /// Inset of the mirrored content inside the frame. IsiPad and the standard layout use fixed
        /// DPI-scaled values. IsiPhoneX scales its values by the window's height relative to the
        /// artwork instead.
        /// </summary>
        private Padding ContentPadThis
        {
            get
            {
                if (IsiPad)
                {
                    return IsLandscape ? DpiHelper.GetScaledPadding(61, 58, 70, 58) : DpiHelper.GetScaledPadding(58, 61, 58, 70);
                }

                if (IsiPhoneX)
                {
                    // In landscape the window height spans the artwork's short side, so it is
                    // divided by the reference width 577 rather than by 1212. Example: portrait
                    // with Height 606 gives wf 0.5, so (40,65,37,65) becomes (20,32,18,32) after
                    // truncation.
                    float wf = Height / (IsLandscape ? FrameImageActualSize.Width : FrameImageActualSize.Height);
                    return IsLandscape ? GetPaddingWithFactor(65, 36, 65, 40, wf) : GetPaddingWithFactor(40, 65, 37, 65, wf);
                }
                return IsLandscape ? DpiHelper.GetScaledPadding(100, 20, 106, 16) : DpiHelper.GetScaledPadding(16, 100, 20, 106);
            }
        }

        /// <summary>
        /// Vertical offset of the microphone graphic: 30 by default, 32 for IsiPad and 0 for
        /// IsiPhoneX. It is DPI-scaled on Y, and multiplied by StretchFactor only in the V3 stretch
        /// case.
        /// </summary>
        protected override int FrameMicrophoneTop
        {
            get
            {
                float factor = ShouldUseV3Stretch ? StretchFactor : 1f;
                int unscaledDefaultOffset = 30;
                if (IsiPad)
                {
                    unscaledDefaultOffset = 32;
                }
                else if (IsiPhoneX)
                {
                    unscaledDefaultOffset = 0;
                }

                return (int)(DpiHelper.GetScaledValue(unscaledDefaultOffset, ScaleXY.Y) * factor);
            }
        }

        protected override SizeF FrameMicrophoneSize
        {
            get
            {
                // Unlike the top offset, the IsiPad microphone size is always multiplied by
                // StretchFactor. The standard layout's size is multiplied only under V3 stretch.
                float factor = IsiPad || ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsiPad)
                {
                    return DpiHelper.GetScaledSizeF(12 * factor, 12 * factor);
                }

                if (IsiPhoneX)
                {
                    // The empty Size converts implicitly to an empty SizeF, so no microphone is
                    // drawn in size for IsiPhoneX.
                    return Size.Empty;
                }

                // The 108 by 31 slot swaps its axes in landscape so that it stays along the
                // frame's short edge.
                return IsLandscape ? DpiHelper.GetScaledSizeF(31 * factor, 108 * factor) : DpiHelper.GetScaledSizeF(108 * factor, 31 * factor);
            }
        }

        /// <summary>
        /// Lower height bound, DPI-scaled on Y; CalcSizeForShowiPhoneX clamps to it. Landscape
        /// minimums are smaller because the height there runs along the device's short side.
        /// </summary>
        protected override int MinHeight
        {
            get
            {
                if (IsiPad)
                {
                    return DpiHelper.GetScaledValue(IsLandscape ? 500 : 716, ScaleXY.Y);
                }

                if (IsiPhoneX)
                {
                    return DpiHelper.GetScaledValue(IsLandscape ? 400 : 560, ScaleXY.Y);
                }

                return DpiHelper.GetScaledValue(IsLandscape ? 400 : 580, ScaleXY.Y);
            }
        }

        /// <summary>
        /// Artwork is chosen by layout and orientation, and DrawPhoneFrame stretches it to the
        /// window.
        /// </summary>
        protected override Image FrameImage
        {
            get
            {
                if (IsiPad)
                {
                    return IsLandscape ? ResMgr.Table.iPadFrameLandscape : ResMgr.Table.iPadFramePortrait;
                }

                if (IsiPhoneX)
                {
                    return IsLandscape ? ResMgr.Table.iPhoneXFrameLandscape : ResMgr.Table.iPhoneXFramePortrait;
                }

                return IsLandscape ? ResMgr.Table.AppleFrameLandscape : ResMgr.Table.AppleFramePortrait;
            }
        }

        protected override Image FrameMicrophoneImage
        {
            get
            {
                // Only IsiPad has its own microphone artwork.
                if (IsiPad)
                {
                    return ResMgr.Table.iPadFrameMicrophone;
                }
                return IsiPhoneX ? ResMgr.Table.AppleFrameMicrophone : ResMgr.Table.AppleFrameMicrophone;
            }
        }

        protected override Image RotateImageNomal
        {
            get
            {
                // IsiPhoneX draws its own set of window-button images; the other layouts fall back
                // to the base images.
                if (IsiPhoneX)
                {
                    return ResMgr.Table.RotateNomal;
                }
                return base.RotateImageNomal;
            }
        }

        protected override Image OnTopImageNomal
        {
            get
            {
                // For IsiPhoneX the pin image comes from the base. The other layouts pick the
                // pinned or unpinned image from AppSettings.Topmost at each paint.
                if (IsiPhoneX)
                {
                    return base.OnTopImageNomal;
                }
                if (!AppSettings.Topmost)
                {
                    return ResMgr.Table.OnNoTopNomalImage;
                }
                return ResMgr.Table.OnTopNomalImage;
            }
        }

        protected override Image CloseImageNomal
        {
            get
            {
                if (IsiPhoneX)
                {
                    return ResMgr.Table.CloseNomal;
                }

                return base.CloseImageNomal;
            }
        }

        protected override Image MinImageNomal
        {
            get
            {
                if (IsiPhoneX)
                {
                    return ResMgr.Table.MinNomal;
                }

                return base.MinImageNomal;
            }
        }

        /// <summary>
        /// Exposes the layout-specific pads under the base class's property names, which
        /// DrawPhoneFrame passes to ImageHelper.
        /// </summary>
        protected override Padding FrameImgagePad => FrameImagePadThis;

        public override Padding FrameWindowPad => FrameWindowPadThis;

        /// <summary>
        /// The window width is measured against the artwork width (the artwork height in
        /// landscape), doubled, then divided by the DPI factor. Example: with DpiScaleFactorX at 1,
        /// a portrait standard window 783 wide gives 783/783*2 = 2, and a width of 392 gives about
        /// 1.001.
        /// </summary>
        private float StretchFactor
        {
            get
            {
                if (!IsLandscape)
                {
                    return Width / FrameImageActualSize.Width * 2 / DpiHelper.DpiScaleFactorX;
                }
                return Width / FrameImageActualSize.Height * 2 / DpiHelper.DpiScaleFactorY;
            }
        }

        /// <summary>
        /// Every branch keeps the icon at a fixed 26 (or 22) DPI-scaled size; only its position is
        /// multiplied by the stretch factor. In portrait the standard branch reads
        /// ContentForm.Mirroring, so the content form must already exist when this is read.
        /// </summary>
        protected override RectangleF IconRect
        {
            get
            {
                SizeF iconSize = DpiHelper.GetScaledSizeF(26, 26);
                if (IsiPad)
                {
                    if (IsLandscape)
                    {
                        // The IsiPad landscape icon sits at the bottom-left: 26 in from the left
                        // and 56 plus its own height up from the bottom.
                        return new RectangleF(DpiHelper.GetScaledValue(26, ScaleXY.X), Height - DpiHelper.GetScaledValue(56, ScaleXY.Y) - iconSize.Height, iconSize.Width, iconSize.Height);
                    }

                    return new RectangleF(DpiHelper.GetScaledValue(56, ScaleXY.X), DpiHelper.GetScaledValue(26, ScaleXY.Y), iconSize.Width, iconSize.Height);
                }

                if (IsiPhoneX)
                {
                    return RectangleF.Empty;
                }

                float factor = ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsLandscape)
                {
                    // Here the factor is applied before DPI scaling, inside GetScaledValue; the
                    // portrait branches apply it after.
                    return new RectangleF(DpiHelper.GetScaledValue(60 * factor, ScaleXY.X), Height - DpiHelper.GetScaledValue(30 * factor, ScaleXY.Y) - iconSize.Height, iconSize.Width, iconSize.Height);
                }

                // While mirroring, the portrait icon shrinks to 22 and moves 4 units up and left
                // of its usual 30/60 position.
                if (ContentForm.Mirroring)
                {
                    SizeF smallIconSize = DpiHelper.GetScaledSizeF(22, 22);
                    return new RectangleF(DpiHelper.GetScaledValue(26, ScaleXY.X) * factor, DpiHelper.GetScaledValue(56, ScaleXY.Y) * factor, smallIconSize.Width, smallIconSize.Height);
                }

                return new RectangleF(DpiHelper.GetScaledValue(30, ScaleXY.X) * factor, DpiHelper.GetScaledValue(60, ScaleXY.Y) * factor, iconSize.Width, iconSize.Height);
            }
        }

        /// <summary>
        /// IsiPhoneX returns an empty rectangle, so no title area exists in that layout.
        /// </summary>
        protected override RectangleF TitleRect
        {
            get
            {
                if (IsiPad)
                {
                    var iconRect = IconRect;
                    if (IsLandscape)
                    {
                        // In IsiPad landscape the title is a vertical strip 20 units wide,
                        // starting 4 right of the icon's left edge. It runs from 4 below the
                        // minimize button down to 8 above the icon.
                        var minRect = MinButtonRect;
                        return RectangleF.FromLTRB(iconRect.Left + DpiHelper.GetScaledValue(4, ScaleXY.X), minRect.Bottom + DpiHelper.GetScaledValue(4, ScaleXY.X),
                            iconRect.Left + DpiHelper.GetScaledValue(24, ScaleXY.X), iconRect.Top - DpiHelper.GetScaledValue(8, ScaleXY.Y));
                    }

                    float left = iconRect.Right + DpiHelper.GetScaledValue(8, ScaleXY.X);
                    float top = iconRect.Top + DpiHelper.GetScaledValue(4, ScaleXY.Y);
                    // In IsiPad portrait the title starts 8 right of the icon and is 20 high. Its
                    // width stops 108 units short of the right edge, leaving room for the window
                    // buttons.
                    return new RectangleF(left, top, Width - DpiHelper.GetScaledValue(108, ScaleXY.X) - left, DpiHelper.GetScaledValue(20, ScaleXY.Y));
                }

                if (IsiPhoneX)
                {
                    return RectangleF.Empty;
                }

                float factor = ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsLandscape)
                {
                    return RectangleF.FromLTRB(DpiHelper.GetScaledValue(62, ScaleXY.X) * factor, DpiHelper.GetScaledValue(148, ScaleXY.X) * factor,
                        DpiHelper.GetScaledValue(82, ScaleXY.Y) * factor, Height - DpiHelper.GetScaledValue(64, ScaleXY.Y) * factor);
                }
                return new RectangleF(DpiHelper.GetScaledValue(60, ScaleXY.X) * factor, DpiHelper.GetScaledValue(62, ScaleXY.X) * factor,
                    Width - DpiHelper.GetScaledValue(120, ScaleXY.X) * factor, DpiHelper.GetScaledValue(20, ScaleXY.Y) * factor);
            }
        }

        /// <summary>
        /// The IsiPad landscape branch passes the portrait offsets in swapped order. The 70
        /// measured from the right edge in portrait becomes the second coordinate, placing the
        /// button down the left edge.
        /// </summary>
        protected override Rectangle CloseButtonRect
        {
            get
            {
                if (IsiPad)
                {
                    if (IsLandscape)
                    {
                        return DpiHelper.GetScaledRect(36, 70, 13, 13);
                    }
                    return new Rectangle(Width - DpiHelper.GetScaledValue(70, ScaleXY.X), DpiHelper.GetScaledValue(36, ScaleXY.Y), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));
                }

                if (IsiPhoneX)
                {
                    Size closeSize = DpiHelper.GetScaledSize(13, 13);
                    if (IsLandscape)
                    {
                        // In landscape, Height spans the artwork's 577-wide side, so the offsets
                        // scale by Height over that width. The button size is only DPI-scaled, not
                        // scaled by fx.
                        float fx = Height / FrameImageActualSize.Width;
                        int x = (int)(18 * fx);
                        int y = (int)(36 * fx);
                        return new Rectangle(x, y, closeSize.Width, closeSize.Height);
                    }
                    float fy = Height / FrameImageActualSize.Height;
                    int cx = Width - (int)(26 * fy) - closeSize.Width;
                    // Example: at Height 606 (fy 0.5) with a 13-unit button, cy = 16 - 13 = 3. At
                    // Height 303, cy = 8 - 13 = -5, which the clamp below raises to 0 so that the
                    // button stays on the window.
                    int cy = (int)(32 * fy) - closeSize.Height;
                    if (cy < 0)
                    {
                        cy = 0;
                    }
                    return new Rectangle(cx, cy, closeSize.Width, closeSize.Height);
                }

                float f = ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsLandscape)
                {
                    return DpiHelper.GetScaledRect((int)(68 * f), (int)(50 * f), 13, 13);
                }
                return new Rectangle(Width - (int)(DpiHelper.GetScaledValue(50, ScaleXY.X) * f), (int)(DpiHelper.GetScaledValue(68, ScaleXY.Y) * f), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));
            }
        }

        /// <summary>
        /// The IsiPad and standard buttons step 16 or 26 units further from the corner than the
        /// close button. For IsiPhoneX, each button is placed relative to the previous one in the
        /// chain Close, Min, Rotate, OnTop.
        /// </summary>
        protected override Rectangle MinButtonRect
        {
            get
            {
                if (IsiPad)
                {
                    if (IsLandscape)
                    {
                        return DpiHelper.GetScaledRect(36, 86, 13, 13);
                    }
                    return new Rectangle(Width - DpiHelper.GetScaledValue(86, ScaleXY.X), DpiHelper.GetScaledValue(36, ScaleXY.Y), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));
                }

                if (IsiPhoneX)
                {
                    // Rectangle is a value type, so editing btnRect leaves CloseButtonRect
                    // untouched. Example in portrait: close at X 100 with width 13 and a gap of 14
                    // gives the minimize button at X 73. In landscape the button is moved down
                    // instead.
                    var btnRect = CloseButtonRect;
                    int offset = DpiHelper.GetScaledValue(14, ScaleXY.X);
                    if (IsLandscape)
                    {
                        btnRect.Y = btnRect.Bottom + offset;
                    }
                    else
                    {
                        btnRect.X = btnRect.X - offset - btnRect.Width;
                    }
                    return btnRect;
                }
                float f = ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsLandscape)
                {
                    return DpiHelper.GetScaledRect((int)(68 * f), (int)(76 * f), 13, 13);
                }
                return new Rectangle(Width - (int)(DpiHelper.GetScaledValue(76, ScaleXY.X) * f), (int)(DpiHelper.GetScaledValue(68, ScaleXY.Y) * f), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));
            }
        }

        protected override Rectangle RotateButtonRect
        {
            get
            {
                // Without a connected mirror, both the rotate and pin buttons collapse to empty
                // rectangles. They then take no hit-tests and have no size.
                if (!MirrorConnected)
                {
                    return Rectangle.Empty;
                }

                if (IsiPad)
                {
                    if (IsLandscape)
                    {
                        return DpiHelper.GetScaledRect(36, 102, 16, 16);
                    }
                    return new Rectangle(Width - DpiHelper.GetScaledValue(102, ScaleXY.X), DpiHelper.GetScaledValue(36, ScaleXY.Y), DpiHelper.GetScaledValue(16, ScaleXY.X), DpiHelper.GetScaledValue(16, ScaleXY.Y));
                }

                if (IsiPhoneX)
                {
                    // Chained to MinButtonRect, so any change to the close-button position moves
                    // this button and the pin button as well.
                    var btnRect = MinButtonRect;
                    int offset = DpiHelper.GetScaledValue(14, ScaleXY.X);
                    if (IsLandscape)
                    {
                        btnRect.Y = btnRect.Bottom + offset;
                    }
                    else
                    {
                        btnRect.X = btnRect.X - offset - btnRect.Width;
                    }
                    return btnRect;
                }
                float f = ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsLandscape)
                {
                    return DpiHelper.GetScaledRect((int)(68 * f), (int)(102 * f), 13, 13);
                }
                return new Rectangle(Width - (int)(DpiHelper.GetScaledValue(102, ScaleXY.X) * f), (int)(DpiHelper.GetScaledValue(68, ScaleXY.Y) * f), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));
            }
        }

        protected override Rectangle OnTopButtonRect
        {
            get
            {
                // Checked before the IsiPhoneX chain, which derives from RotateButtonRect; that
                // property is also empty when disconnected.
                if (!MirrorConnected)
                {
                    return Rectangle.Empty;
                }
                if (IsiPad)
                {
                    if (IsLandscape)
                    {
                        return DpiHelper.GetScaledRect(36, 118, 16, 16);
                    }
                    return new Rectangle(Width - DpiHelper.GetScaledValue(118, ScaleXY.X), DpiHelper.GetScaledValue(36, ScaleXY.Y), DpiHelper.GetScaledValue(16, ScaleXY.X), DpiHelper.GetScaledValue(16, ScaleXY.Y));
                }

                if (IsiPhoneX)
                {
                    var btnRect = RotateButtonRect;
                    int offset = DpiHelper.GetScaledValue(14, ScaleXY.X);
                    if (IsLandscape)
                    {
                        btnRect.Y = btnRect.Bottom + offset;
                    }
                    else
                    {
                        btnRect.X = btnRect.X - offset - btnRect.Width;
                    }
                    return btnRect;
                }
                float f = ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsLandscape)
                {
                    return DpiHelper.GetScaledRect((int)(70 * f), (int)(128 * f), 13, 13);
                }
                return new Rectangle(Width - (int)(DpiHelper.GetScaledValue(128, ScaleXY.X) * f), (int)(DpiHelper.GetScaledValue(70, ScaleXY.Y) * f), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));
            }
        }

        /// <summary>
        /// A strip along the top edge in portrait, or the left edge in landscape. Its depth is 60
        /// DPI-scaled for IsiPad, 52 artwork units for IsiPhoneX and 96 scaled by the stretch
        /// factor for the standard layout. DrawPhoneFrame fills this rectangle for IsiPhoneX.
        /// </summary>
        protected override Rectangle HeaderRect
        {
            get
            {
                if (IsiPad)
                {
                    if (IsLandscape)
                    {
                        return new Rectangle(0, 0, DpiHelper.GetScaledValue(60, ScaleXY.X), Height);
                    }
                    return new Rectangle(0, 0, Width, DpiHelper.GetScaledValue(60, ScaleXY.Y));
                }

                if (IsiPhoneX)
                {
                    if (IsLandscape)
                    {
                        // A landscape window's width spans the artwork's long side, so the depth
                        // scales by Width over the reference height 1212.
                        float fx = Width / FrameImageActualSize.Height;
                        return new Rectangle(0, 0, (int)(52 * fx), Height);
                    }
                    float fy = Height / FrameImageActualSize.Height;
                    return new Rectangle(0, 0, Width, (int)(52 * fy));
                }
                float f = ShouldUseV3Stretch ? StretchFactor : 1f;
                if (IsLandscape)
                {
                    return new Rectangle(0, 0, (int)(DpiHelper.GetScaledValue(96, ScaleXY.X) * f), Height);
                }
                return new Rectangle(0, 0, Width, (int)(DpiHelper.GetScaledValue(96, ScaleXY.Y) * f));
            }
        }

        /// <summary>
        /// The single sizing gripper is disabled; resizing goes through the four corner rectangles
        /// below.
        /// </summary>
        protected override Rectangle SizingGripperRect => Rectangle.Empty;

        /// <summary>
        /// Corner squares are 50 DPI-scaled units by default, 42 for IsiPad and 80 for IsiPhoneX.
        /// When both flags are true the later assignment wins: IsiPhoneX in the left-side grippers,
        /// IsiPad in the right-side ones.
        /// </summary>
        protected override Rectangle LUSizeGripperRect
        {
            get
            {
                Size gripperRectSize = DpiHelper.GetScaledSize(50, 50);
                if (IsiPad)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(42, 42);
                }

                if (IsiPhoneX)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(80, 80);
                }
                return new Rectangle(0, 0, gripperRectSize.Width, gripperRectSize.Height);
            }
        }

        protected override Rectangle LDSizeGripperRect
        {
            get
            {
                Size gripperRectSize = DpiHelper.GetScaledSize(50, 50);
                if (IsiPad)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(42, 42);
                }
                if (IsiPhoneX)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(80, 80);
                }
                // Anchored at the bottom-left by subtracting the square's height from the window
                // height.
                return new Rectangle(0, Height - gripperRectSize.Height, gripperRectSize.Width, gripperRectSize.Height);
            }
        }

        protected override Rectangle RUSizeGripperRect
        {
            get
            {
                Size gripperRectSize = DpiHelper.GetScaledSize(50, 50);
                if (IsiPhoneX)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(80, 80);
                }
                if (IsiPad)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(42, 42);
                }
                // Anchored at the top-right by subtracting the square's width from the window
                // width.
                return new Rectangle(Width - gripperRectSize.Width, 0, gripperRectSize.Width, gripperRectSize.Height);
            }
        }

        protected override Rectangle RDSizeGripperRect
        {
            get
            {
                Size gripperRectSize = DpiHelper.GetScaledSize(50, 50);
                if (IsiPhoneX)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(80, 80);
                }
                if (IsiPad)
                {
                    gripperRectSize = DpiHelper.GetScaledSize(42, 42);
                }
                return new Rectangle(Width - gripperRectSize.Width, Height - gripperRectSize.Height, gripperRectSize.Width, gripperRectSize.Height);
            }
        }

        /// <summary>
        /// Public view of the unscaled V3 pads. DrawPhoneFrame pairs it with the width-scaled
        /// ContentV3Pad.
        /// </summary>
        public override Padding FrameImgageV3Pad => FrameImageV3PadThis;
        protected override Padding ContentPad
        {
            get
            {
                return ContentPadThis;
            }
        }
        /// <summary>
        /// Shrinks the V3 pads by Width over the artwork width, capped at 1 so they never grow.
        /// Example: Width 392 against 783 gives about 0.5006, so (34,196,40,210) becomes
        /// (17,98,20,105).
        /// </summary>
        protected override Padding ContentV3Pad
        {
            get
            {
                float factor = Width / FrameImageActualSize.Width;
                if (factor > 1)
                {
                    factor = 1;
                }
                return new Padding((int)(FrameImageV3PadThis.Left * factor), (int)(FrameImageV3PadThis.Top * factor),
                    (int)(FrameImageV3PadThis.Right * factor), (int)(FrameImageV3PadThis.Bottom * factor));
            }
        }
        /// <summary>
        /// Tells the base which content form type to create. The ContentForm property below casts
        /// the base's instance and yields null if it is another type.
        /// </summary>
        protected override Type ContentFormType => typeof(AppleMirrorContentForm);
        protected override string DeviceType => "ios";
        public AppleMirrorContentForm ContentForm => base.ContentForm as AppleMirrorContentForm;

        /// <summary>
        /// Size used when there is nothing to show yet on the IsiPhoneX path. Its width is also the
        /// threshold below which ShouldUseV3Stretch and CalcSizeForShow switch to V3 pads.
        /// </summary>
        protected override Size WinDefaultSize => DpiHelper.GetScaledSize(392, 792);

        /// <summary>
        /// The home area is centered along the bottom edge in portrait, or the right edge in
        /// landscape. IsiPhoneX has none. Example: a standard portrait window 392 wide with a 52
        /// button at factor 1 gives X = (392 - 52) / 2 = 170.
        /// </summary>
        private Rectangle HomeButtonRect
        {
            get
            {
                Size btnSize = PhoneButtonSize;
                if (IsiPad)
                {
                    if (IsLandscape)
                    {
                        return new Rectangle(Width - DpiHelper.GetScaledValue(32, ScaleXY.X) - btnSize.Width, (Height - btnSize.Height) / 2, btnSize.Width, btnSize.Height);
                    }
                    return new Rectangle((Width - btnSize.Width) / 2, Height - DpiHelper.GetScaledValue(32, ScaleXY.Y) - btnSize.Height, btnSize.Width, btnSize.Height);
                }

                if (IsiPhoneX)
                {
                    return Rectangle.Empty;
                }

                float factor = ShouldUseV3Stretch ? StretchFactor : 1f;
                // The button size is multiplied by the stretch factor as well as its offset from
                // the edge, so under V3 stretch the whole home area grows or shrinks.
                btnSize = new Size((int)(btnSize.Width * factor), (int)(btnSize.Height * factor));
                if (IsLandscape)
                {
                    return new Rectangle(Width - ((int)(DpiHelper.GetScaledValue(40, ScaleXY.X) * factor)) - btnSize.Width, (Height - btnSize.Height) / 2, btnSize.Width, btnSize.Height);
                }
                return new Rectangle((Width - btnSize.Width) / 2, Height - ((int)(DpiHelper.GetScaledValue(40, ScaleXY.Y) * factor)) - btnSize.Height, btnSize.Width, btnSize.Height);
            }
        }
        /// <summary>
        /// Outside fullscreen, Inflate(2, 2) moves the content form's bounds out by 2 on every
        /// side. The result is 4 wider and 4 taller, with its location shifted by -2, -2.
        /// </summary>
        protected override Rectangle ContentFormBounds
        {
            get
            {
                var bounds = base.ContentFormBounds;
                if (!Fullscreened)
                {
                    bounds.Inflate(2, 2);
                }
                return bounds;
            }
        }

        /// <summary>
        /// IsiPhoneX sizing is handled separately. For the other layouts the base result is kept,
        /// except for a narrow portrait window: there the standard content pads are swapped for the
        /// shrunken V3 pads that DrawPhoneFrame will use at that width.
        /// </summary>
        protected override Size CalcSizeForShow(Size showSize, bool scaleSize, bool useCurSize, Size specifiedMaxSize)
        {
            if (IsiPhoneX)
            {
                return CalcSizeForShowiPhoneX(showSize, scaleSize, useCurSize, specifiedMaxSize);
            }

            var size = base.CalcSizeForShow(showSize, scaleSize, useCurSize, specifiedMaxSize);
            // An empty request or an unchanged size is returned as computed, so no pad swap is
            // applied to it.
            if (showSize.IsEmpty)
            {
                return size;
            }

            if (size == Size)
            {
                return size;
            }

            int winDefaultWidth = WinDefaultSize.Width;

            // min v3 stretch width
            if (!IsLandscape && size.Width < winDefaultWidth)
            {
                float factor = size.Width / FrameImageActualSize.Width;
                if (factor > 1)
                {
                    factor = 1;
                }
                var padding = new Padding((int)(FrameImageV3PadThis.Left * factor), (int)(FrameImageV3PadThis.Top * factor),
                    (int)(FrameImageV3PadThis.Right * factor), (int)(FrameImageV3PadThis.Bottom * factor));

                // Example: width 300 gives a factor of about 0.383, so the V3 pads become
                // 13/75/15/80. If ContentPad is (16,100,20,106), the width changes by -36 + 28 and
                // the height by -206 + 155.
                size = new Size(size.Width - ContentPad.Horizontal + padding.Horizontal, size.Height - ContentPad.Vertical + padding.Vertical);
            }
            return size;
        }

        /// <summary>
        /// Fits the window into the screen while keeping the artwork's aspect ratio. The height is
        /// the content height plus the vertical content pad, and the width is derived from the
        /// height.
        /// </summary>
        private Size CalcSizeForShowiPhoneX(Size showSize, bool scaleSize, bool useCurSize, Size specifiedMaxSize)
        {
            if (showSize.IsEmpty)
            {
                return WinDefaultSize;
            }
            
            // The usable area is the working area of the screen holding this window, with its
            // width cut to 19/20. A positive specifiedMaxSize component can tighten either limit
            // further but never loosen it.
            Size workingAreaSize = Screen.FromHandle(Handle).WorkingArea.Size;
            workingAreaSize.Width = workingAreaSize.Width * 19 / 20;
            workingAreaSize.Height = workingAreaSize.Height;
            if (specifiedMaxSize.Width > 0 && specifiedMaxSize.Width < workingAreaSize.Width)
            {
                workingAreaSize.Width = specifiedMaxSize.Width;
            }
            if (specifiedMaxSize.Height > 0 && specifiedMaxSize.Height < workingAreaSize.Height)
            {
                workingAreaSize.Height = specifiedMaxSize.Height;
            }

            Size _showSize = scaleSize ? DpiHelper.GetScaledSize(showSize) : showSize;
            // ContentPadThis for IsiPhoneX depends on the current window Height, so the same
            // showSize can produce slightly different results from different starting sizes.
            int maxContentHeight = _showSize.Height + ContentPadThis.Vertical;
            Size size;
            // A working-area height of zero or less disables the upper bound. The exact height is
            // used only if it also meets MinHeight.
            if ((workingAreaSize.Height <= 0 || maxContentHeight <= workingAreaSize.Height) && maxContentHeight >= MinHeight)
            {
                if (IsLandscape)
                {
                    size = new Size((int)(maxContentHeight * FrameImageActualSize.Height / FrameImageActualSize.Width), maxContentHeight);
                }
                else
                {
                    size = new Size((int)(maxContentHeight * FrameImageActualSize.Width / FrameImageActualSize.Height), maxContentHeight);
                }
            }
            else if (useCurSize)
            {
                size = Size;
            }
            else
            {
                // MinHeight is tested first, so it wins even when it exceeds the working-area
                // height. Example: 1280 + 48 against a 1040 working height clamps to 1040, giving
                // a portrait width of 1040 * 577 / 1212 = 495 after truncation.
                maxContentHeight = maxContentHeight < MinHeight ? MinHeight : maxContentHeight > workingAreaSize.Height ? workingAreaSize.Height : maxContentHeight;
                if (IsLandscape)
                {
                    size = new Size((int)(maxContentHeight * FrameImageActualSize.Height / FrameImageActualSize.Width), maxContentHeight);
                }
                else
                {
                    size = new Size((int)(maxContentHeight * FrameImageActualSize.Width / FrameImageActualSize.Height), maxContentHeight);
                }
            }
            // The width limit is checked last. With useCurSize the current size is kept unchanged;
            // otherwise the width is cut to the limit and the height is recomputed from the old
            // ratio.
            if (size.Width > workingAreaSize.Width)
            {
                if (useCurSize)
                {
                    size = Size;
                }
                else
                {
                    // Example: landscape height 1040 gives width 2184, which exceeds a 1824 limit.
                    // The width becomes 1824 and the height 1824 * (1040 / 2184) = 868.
                    float wAdjusted = (float)size.Height / size.Width;
                    size.Width = workingAreaSize.Width;
                    size.Height = (int)(size.Width * wAdjusted);
                }
            }
            return size;
        }

        /// <summary>
        /// Returns screen coordinates, because it builds from Left, Top and Right. In fullscreen
        /// the toolbar is pinned to the right edge of the screen and centered vertically. Otherwise
        /// it hangs above the top edge in landscape, or overlaps the right edge by the offset in
        /// portrait.
        /// </summary>
        protected override Point GetToolbarLocation()
        {
            if (Fullscreened)
            {
                var screenRect = ScreenHelper.GetControlInsideScreenBounds(this, false);
                return new Point(screenRect.Right - ToolbarForm.Width, screenRect.Top + (screenRect.Height - ToolbarForm.Height) / 2);
            }

            if (IsiPad)
            {
                int yOfffsetPhone = DpiHelper.GetScaledValue(33, ScaleXY.Y);
                if (IsLandscape)
                {
                    return new Point(Left + DpiHelper.GetScaledValue(119, ScaleXY.X), Top + yOfffsetPhone - ToolbarForm.Height);
                }
                return new Point(Right - yOfffsetPhone, Top + DpiHelper.GetScaledValue(119, ScaleXY.Y));
            }

            if (IsiPhoneX)
            {
                // The window's short side is divided by the artwork's short side (577), so the
                // offsets scale in step with the frame in either orientation.
                float f = IsLandscape ? Height : Width;
                float factor = f / FrameImageActualSize.Width;
                int yOfffsetPhone = (int)(15 * factor);
                if (IsLandscape)
                {
                    return new Point(Left + (int)(119 * factor), Top + yOfffsetPhone - ToolbarForm.Height - DpiHelper.GetScaledValue(5, ScaleXY.Y));
                }
                return new Point(Right - yOfffsetPhone, Top + (int)(119 * factor));
            }

            float factor_ = ShouldUseV3Stretch ? StretchFactor : 1;
            // The 17 and 90 offsets are multiplied by the stretch factor only under V3 stretch;
            // otherwise they are plain DPI-scaled values.
            int yOfffset = (int)(DpiHelper.GetScaledValue(17, ScaleXY.Y) * factor_);
            if (IsLandscape)
            {
                return new Point(Left + (int)DpiHelper.GetScaledValue(90 * factor_, ScaleXY.X), Top + yOfffset - ToolbarForm.Height);
            }

            return new Point(Right - yOfffset, Top + (int)DpiHelper.GetScaledValue(90 * factor_, ScaleXY.Y));
        }

        /// <summary>
        /// Hover on the home area is tracked only outside fullscreen; OnMouseLeave clears it.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!Fullscreened)
            {
                MouseHoverBtnHome = HomeButtonRect.Contains(e.X, e.Y);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Fullscreened)
            {
                // The close and minimize flags read next are only read after base.OnMouseDown has
                // run. A press on none of close, minimize or home starts dragging the window from
                // the screen point.
                MouseDownBtnHome = HomeButtonRect.Contains(e.X, e.Y);
                if (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnHome)
                {
                    BeginMouseDownMoving(PointToScreen(e.Location));
                }

                // The HOME button is sent on press only, and only while reverse control is
                // connected and its service is open; releasing sends nothing.
                if (MouseDownBtnHome && ContentForm.ReverseControlConnected && ContentForm.IsOpenReverseService)
                {
                    Mirror.BleLib.BleControlServiceMgr.BleControlService.SendButton(0,
                        (int)HidCodeSymbol.HOME, 0);
                }
            }
        }

        /// <summary>
        /// The home press flag is cleared on every release, including in fullscreen, so a press can
        /// never stay latched.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseDownBtnHome = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseHoverBtnHome = false;
        }

        /// <summary>
        /// IsiPad always uses the nine-grid transform. IsiPhoneX stretches the whole artwork over
        /// the bitmap, then fills HeaderRect with NonVisibleBrush. The standard layout chooses V3
        /// stretch or the nine-grid according to ShouldUseV3Stretch.
        /// </summary>
        protected override void DrawPhoneFrame(Bitmap bitmap)
        {
            if (IsiPad)
            {
                ImageHelper.JiuGongTransform(FrameImage, FrameImgagePad, bitmap, FrameWindowPad);
                return;
            }

            if (IsiPhoneX)
            {
                ImageHelper.FullStretch(FrameImage, bitmap);
                Rectangle header = HeaderRect;
                if (header.Width > 0 && header.Height > 0)
                {
                    // The Graphics object is disposed by the using block, and only a non-empty
                    // header is filled.
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.FillRectangle(PresetBrushes.NonVisibleBrush, header);
                    }
                }
                return;
            }

            if (ShouldUseV3Stretch)
            {
                ImageHelper.V3Stretch(FrameImage, FrameImgageV3Pad, bitmap, ContentV3Pad);
            }
            else
            {
                ImageHelper.JiuGongTransform(FrameImage, FrameImgagePad, bitmap, FrameWindowPad);
            }
        }

        /// <summary>
        /// The base buttons are drawn first, then the home image on top. The empty rectangle
        /// returned for IsiPhoneX skips the home image.
        /// </summary>
        protected override void DrawPhoneButtons(Graphics graphics)
        {
            base.DrawPhoneButtons(graphics);

            Rectangle homeRect = HomeButtonRect;
            if (homeRect.Width > 0 && homeRect.Height > 0)
            {
                Image homeImage = MouseDownBtnHome ? ResMgr.Table.iPhoneBtnHomeNormal : MouseHoverBtnHome ? ResMgr.Table.iPhoneBtnHomeNormal : ResMgr.Table.iPhoneBtnHomeNormal;
                graphics.DrawImage(homeImage, homeRect);
            }
        }

        /// <summary>
        /// Only IsiPhoneX draws a background strip behind its chained buttons, centered on the
        /// rotate button across the strip. Example: rotate Left 40 and width 13 with a 27-wide
        /// strip gives bgx = 40 - 7 = 33. When disconnected, the rotate rectangle is empty, so bgx
        /// goes negative and is clamped to 0.
        /// </summary>
        protected override void DrawWindowButtonsBackGround(Graphics graphics)
        {
            if (IsiPhoneX)
            {
                var rotateRect = RotateButtonRect;
                if (IsLandscape)
                {
                    Image bg = ResMgr.Table.AndroidFullScreenLandBg;
                    Size bgSize = DpiHelper.GetScaledSize(27, 138);
                    int bgx = rotateRect.Left - (bgSize.Width - rotateRect.Width) / 2;
                    if (bgx < 0)
                    {
                        bgx = 0;
                    }
                    graphics.DrawImage(bg, bgx, DpiHelper.GetScaledValue(20, ScaleXY.Y), bgSize.Width, bgSize.Height);
                }
                else
                {
                    Image bg = ResMgr.Table.AndroidFullScreenButtonBg;
                    Size bgSize = DpiHelper.GetScaledSize(137, 26);
                    int bgy = rotateRect.Top - (bgSize.Height - rotateRect.Height) / 2;
                    if (bgy < 0)
                    {
                        bgy = 0;
                    }
                    // In portrait the strip is flush with the window's right edge, with its top
                    // centered on the rotate button.
                    graphics.DrawImage(bg, Width - bgSize.Width, bgy, bgSize.Width, bgSize.Height);
                }
            }
        }

        protected override void OnFullscreenedChanged()
        {
            // Ownership is updated before the base reacts to fullscreen, so that the base's
            // handling sees the final owner relationship.
            UpdateOwner();
            base.OnFullscreenedChanged();
        }

        private void OnIsiPhoneXChanged()
        {
            // The owner swap happens before re-showing, so the window is shown under the IsiPhoneX
            // ownership rules.
            UpdateOwner();
            UpdateWindowShow();
        }

        /// <summary>
        /// In windowed IsiPhoneX mode, this form is owned by the content form and stays above it.
        /// Otherwise the content form is owned by this one. The current link is cleared before the
        /// reverse link is set, so the two forms never own each other at once. ContentForm must be
        /// non-null here.
        /// </summary>
        private void UpdateOwner()
        {
            if (!IsiPhoneX || Fullscreened)
            {
                Owner = null;
                ContentForm.Owner = this;
            }
            else
            {
                ContentForm.Owner = null;
                Owner = ContentForm;
            }
        }

        /// <summary>
        /// A factor of exactly 1 returns the padding as is. Any other factor truncates each side
        /// toward zero: 65 * 0.5 gives 32.
        /// </summary>
        private static Padding GetPaddingWithFactor(Padding padding, float factor)
        {
            if (factor == 1)
            {
                return padding;
            }
            return new Padding((int)(padding.Left * factor), (int)(padding.Top * factor), (int)(padding.Right * factor), (int)(padding.Bottom * factor));
        }

        /// <summary>
        /// Same rule for raw sides; ContentPadThis uses it for IsiPhoneX with the height-based
        /// factor.
        /// </summary>
        private static Padding GetPaddingWithFactor(int left, int top, int right, int bottom, float factor)
        {
            if (factor == 1)
            {
                return new Padding(left, top, right, bottom);
            }
            return new Padding((int)(left * factor), (int)(top * factor), (int)(right * factor), (int)(bottom * factor));
        }

        #region Designer
        /// <summary>
        /// Standard designer disposal: the component container is disposed only on explicit
        /// disposal, then the base releases the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Sets 96-DPI-based auto-scaling and an initial client size. SuspendLayout and
        /// ResumeLayout(false) batch these changes without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(500, 826);
            this.Name = "AppleMirrorForm";
            this.Text = "";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
