/*
 * Lays out, paints and handles mouse input for the window that wraps a mirrored Android screen in
 * a drawn phone image. It has two skins: a standard frame with Back, Home and Recent buttons under
 * the screen, and a full-screen-phone skin chosen through IsFullScreenPhone. Each skin comes in
 * portrait and landscape. Most landscape values are the portrait ones rotated. The overridden
 * geometry properties all read the live Width and Height and the shared flags IsFullScreenPhone,
 * IsLandscape and MirrorConnected. The base form calls them when sizing and drawing, so they are
 * recomputed on every call. Mouse handlers keep hover and pressed flags that repaint only when
 * they change. Button clicks become key events sent through MirrorLib to the device that
 * AndroidMirrorContentForm controls.
 */
using Zenvitor.ZenbeVex.Mirror;
using Zenvitor.ZenbeVex.WebConnect;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public partial class AndroidMirrorForm : MirrorForm
    {
        /// <summary>
        /// Frame-image insets for the standard portrait skin, in image pixels with no DPI scaling.
        /// Each value is twice the matching frameWindowPad entry before that entry is DPI scaled.
        /// </summary>
        private static readonly Padding frameImagePad = new Padding(80, 256, 80, 288);
        private static readonly Padding frameWindowPad = DpiHelper.GetScaledPadding(40, 128, 40, 144);

        /// <summary>
        /// Full-screen-phone counterparts of the image and window pads, again in a 2:1 ratio before
        /// DPI scaling.
        /// </summary>
        private static readonly Padding frameImageFullPad = new Padding(190, 184, 190, 184);
        private static readonly Padding frameWindowFullPad = DpiHelper.GetScaledPadding(95, 92, 95, 92);

        /// <summary>
        /// Content inset for the full-screen-phone skin. ContentPad returns it as is in portrait
        /// and rearranges it in landscape.
        /// </summary>
        private static readonly Padding contentFullPad = DpiHelper.GetScaledPadding(13, 36, 14, 36);

        /// <summary>
        /// One size shared by BackButtonRect, HomeButtonRect and RecentButtonRect, so all three
        /// glyphs stay the same size and their even spacing works out.
        /// </summary>
        private static readonly Size phoneButtonSize = DpiHelper.GetScaledSize(30, 30);

        /// <summary>
        /// Content inset for the standard skin in portrait. ContentPad transposes it for landscape.
        /// </summary>
        private static readonly Padding contentPad = DpiHelper.GetScaledPadding(18, 63, 18, 71);

        /// <summary>
        /// Ratio of the window to the reference frame image, multiplied by 2 and divided by the DPI
        /// factor. The division is in floating point because FrameImageActualSize is a SizeF.
        /// Example in portrait at scale 1: Width 392 gives 392 / 783 * 2 ≈ 1.001, and narrower
        /// windows give smaller factors.
        /// </summary>
        float StretchFactor
        {
            get
            {
                return IsLandscape
                     ? Width / FrameImageActualSize.Height * 2 / DpiHelper.DpiScaleFactorY
                     : Width / FrameImageActualSize.Width * 2 / DpiHelper.DpiScaleFactorX;
            }
        }

        /// <summary>
        /// Default window size. ShouldUseV3Stretch and CalcSizeForShow also use its width as the
        /// point below which the V3 stretch layout takes over.
        /// </summary>
        protected override Size WinDefaultSize
        {
            get { return DpiHelper.GetScaledSize(392, 722); }
        }

        protected override Rectangle ContentFormBounds
        {
            get
            {
                // Inflate(2, 2) moves each edge out by 2 pixels, making the bounds 4 pixels larger
                // in each dimension. In fullscreen the base bounds are used unchanged.
                var bounds = base.ContentFormBounds;
                if (Fullscreened == false)
                {
                    bounds.Inflate(2, 2);
                }
                return bounds;
            }
        }

        Padding ContentPadThis
        {
            get
            {
                if (IsFullScreenPhone)
                {
                    // In landscape the phone image is drawn rotated, so Height is measured against
                    // the image width rather than its height.
                    var factor = Height / (IsLandscape ? FrameImageActualSize.Width : FrameImageActualSize.Height);
                    if (IsLandscape)
                        return GetPaddingWithFactor(52, 56, 63, 54, factor);
                    return GetPaddingWithFactor(27, 27, 27, 27, factor);
                }
                if (IsLandscape)
                    return DpiHelper.GetScaledPadding(100, 20, 106, 16);
                return DpiHelper.GetScaledPadding(16, 100, 20, 106);
            }
        }

        protected override int FrameMicrophoneTop
        {
            get
            {
                // The microphone slot is multiplied by StretchFactor only under V3 stretch, so it
                // shrinks along with a narrowed frame. Otherwise the factor is 1.
                var factor = ShouldUseV3Stretch ? StretchFactor : 1;
                int top = 30;
                if (IsFullScreenPhone)
                {
                    // The full-screen-phone skin has no microphone slot: the top becomes 0 and
                    // FrameMicrophoneSize returns an empty size.
                    top = 0;
                }
                return (int)(DpiHelper.GetScaledValue(top, ScaleXY.Y) * factor);
            }
        }

        protected override SizeF FrameMicrophoneSize
        {
            get
            {
                var factor = ShouldUseV3Stretch ? StretchFactor : 1;
                if (IsFullScreenPhone)
                {
                    return Size.Empty;
                }
                // Landscape swaps the slot to 7 by 43 because the frame is turned sideways.
                if (IsLandscape)
                    return DpiHelper.GetScaledSizeF(7 * factor, 43 * factor);
                return DpiHelper.GetScaledSizeF(43 * factor, 7 * factor);
            }
        }

        protected override int MinHeight
        {
            get
            {
                // Lower bound on window height. CalcSizeForShowFullScreenPhone clamps to it, with
                // a lower value in landscape where height is the short side.
                if (IsLandscape)
                    return DpiHelper.GetScaledValue(320, ScaleXY.Y);
                return DpiHelper.GetScaledValue(580, ScaleXY.Y);
            }
        }

        protected override Image FrameImage
        {
            get
            {
                // Picks one of four frame images by skin and orientation. FrameImageActualSize and
                // the pad properties must describe whichever image is chosen here.
                if (IsFullScreenPhone)
                {
                    if (IsLandscape)
                        return ResMgr.Table.AndroidFullLandphone;
                    return ResMgr.Table.AndroidFullScreenphone;
                }
                if (IsLandscape)
                {
                    return ResMgr.Table.AndroidFrameLandscape;
                }
                return ResMgr.Table.AndroidFramePortrait;
            }
        }

        protected override Image FrameMicrophoneImage
        {
            get
            {
                return ResMgr.Table.AndroidFrameMicrophone;
            }
        }

        protected override Image RotateImageNomal
        {
            get
            {
                // In the full-screen-phone skin these window-button images come from ResMgr; in
                // the standard skin they fall back to the base images.
                if (IsFullScreenPhone)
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
                if (IsFullScreenPhone)
                {
                    return base.OnTopImageNomal;
                }
                // In the standard skin the pin icon shows the current AppSettings.Topmost state.
                if (AppSettings.Topmost == false)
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
                if (IsFullScreenPhone)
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
                if (IsFullScreenPhone)
                {
                    return ResMgr.Table.MinNomal;
                }
                return base.MinImageNomal;
            }
        }

        /// <summary>
        /// The title is forced visible only in the full-screen-phone skin.
        /// </summary>
        protected override bool AlwaysShowTitle
        {
            get
            {
                return IsFullScreenPhone;
            }
        }

        protected override Padding FrameImgagePad
        {
            get
            {
                // Reads the backing field directly, which has the same value as IsFullScreenPhone.
                if (isFullScreenPhone)
                {
                    // Padding takes (left, top, right, bottom), so this maps Top to left, Right to
                    // top, Bottom to right and Left to bottom, rotating the insets with the image.
                    // Example: (80, 256, 80, 288) becomes (256, 80, 288, 80).
                    if (IsLandscape)
                        return new Padding(frameImageFullPad.Top, frameImageFullPad.Right, frameImageFullPad.Bottom, frameImageFullPad.Left);
                    return frameImageFullPad;
                }
                if (IsLandscape)
                    return new Padding(frameImagePad.Top, frameImagePad.Right, frameImagePad.Bottom, frameImagePad.Left);
                return frameImagePad;
            }
        }

        public override Padding FrameWindowPad
        {
            get
            {
                if (isFullScreenPhone)
                {
                    // Same rotation as FrameImgagePad, so image insets and window insets stay
                    // paired edge for edge in landscape.
                    if (IsLandscape)
                        return new Padding(frameWindowFullPad.Top, frameWindowFullPad.Right, frameWindowFullPad.Bottom, frameWindowFullPad.Left);
                    return frameWindowFullPad;
                }
                if (IsLandscape)
                    return new Padding(frameWindowPad.Top, frameWindowPad.Right, frameWindowPad.Bottom, frameWindowPad.Left);
                return frameWindowPad;
            }
        }

        protected override RectangleF IconRect
        {
            get
            {
                // The full-screen-phone skin draws no icon and no title; both rectangles are
                // empty.
                if (IsFullScreenPhone)
                {
                    return RectangleF.Empty;
                }
                if (IsLandscape)
                {
                    // Landscape puts the icon at the lower left: x is 30 scaled, and y is Height
                    // minus 32 scaled minus the icon height.
                    var iconSize = DpiHelper.GetScaledSizeF(26 * 1, 26 * 1);
                    return new RectangleF(DpiHelper.GetScaledValue(30, ScaleXY.X), Height - DpiHelper.GetScaledValue(32, ScaleXY.Y) - iconSize.Height, iconSize.Width, iconSize.Height);
                }
                return DpiHelper.GetScaledRectF(28, 30, 26, 26);
            }
        }

        protected override RectangleF TitleRect
        {
            get
            {
                if (IsFullScreenPhone)
                {
                    return RectangleF.Empty;
                }
                // Landscape gives the title a vertical strip from x 34 to 54 and from y 100 down
                // to Height minus 64. Portrait gives a band starting at x 58 that is Width minus
                // 132 wide.
                if (IsLandscape)
                    return RectangleF.FromLTRB(DpiHelper.GetScaledValue(34, ScaleXY.X), DpiHelper.GetScaledValue(100, ScaleXY.Y), DpiHelper.GetScaledValue(54, ScaleXY.X), Height - DpiHelper.GetScaledValue(64, ScaleXY.Y));
                return new RectangleF(DpiHelper.GetScaledValue(58, ScaleXY.X), DpiHelper.GetScaledValue(33, ScaleXY.Y), Width - DpiHelper.GetScaledValue(132, ScaleXY.X), DpiHelper.GetScaledValue(20, ScaleXY.Y));
            }
        }

        protected override Rectangle CloseButtonRect
        {
            get
            {
                if (IsFullScreenPhone)
                {
                    // In the full-screen-phone skin the button size stays DPI scaled, but its
                    // position is scaled by the window-to-image factor so it follows the drawn
                    // phone corner.
                    var size = DpiHelper.GetScaledSize(13 * 1, 13 * 1);
                    if (IsLandscape)
                    {
                        // Landscape measures Height against the image width because the image is
                        // rotated, and places the button near the top-left.
                        var factor = Height / FrameImageActualSize.Width;
                        int x = (int)(8 * factor);
                        int y = (int)(28 * factor);
                        return new Rectangle(x, y, size.Width, size.Height);
                    }
                    else
                    {

                        // Example with a 13-pixel button: Height 851 gives a factor of about
                        // 0.4997. Then 32 * 0.4997 truncates to 15, and 15 - 13 = 2, which the
                        // clamp below raises to 4.
                        var factor = Height / FrameImageActualSize.Height;
                        int x = Width - (int)(25 * factor) - size.Width;
                        int y = (int)(32 * factor) - size.Height;
                        if (y < 4)
                        {
                            y = 4;
                        }
                        return new Rectangle(x, y, size.Width, size.Height);
                    }
                }
                if (IsLandscape)
                    return DpiHelper.GetScaledRect(38, 44, 13, 13);
                // In standard portrait the window buttons are anchored to the right edge at 42,
                // 68, 96 and 124 scaled pixels for close, minimize, rotate and pin. Moving one may
                // mean moving the others.
                return new Rectangle(Width - DpiHelper.GetScaledValue(42, ScaleXY.X), DpiHelper.GetScaledValue(38, ScaleXY.Y), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));

            }
        }

        protected override Rectangle MinButtonRect
        {
            get
            {
                if (IsFullScreenPhone)
                {
                    // In the full-screen-phone skin Min is placed relative to Close, Rotate
                    // relative to Min, OnTop relative to Rotate, and ScreenOff relative to OnTop.
                    // Changing CloseButtonRect shifts the whole chain.
                    var closeRect = CloseButtonRect;
                    // The gap is 10 scaled pixels when reverse control is connected and 15
                    // otherwise. A null ContentForm counts as not connected.
                    var padding = (ContentForm?.ReverseControlConnected ?? false) ? DpiHelper.GetScaledValue(10, ScaleXY.X) : DpiHelper.GetScaledValue(15, ScaleXY.X);
                    if (IsLandscape)
                    {
                        // Landscape stacks the buttons downward; portrait lines them up leftward.
                        closeRect.Y = closeRect.Bottom + padding;
                        return closeRect;
                    }
                    else
                    {
                        closeRect.X = closeRect.X - padding - closeRect.Width;
                        return closeRect;
                    }
                }
                if (IsLandscape)
                    return DpiHelper.GetScaledRect(38, 70, 13, 13);
                return new Rectangle(Width - DpiHelper.GetScaledValue(68, ScaleXY.X), DpiHelper.GetScaledValue(38, ScaleXY.Y), DpiHelper.GetScaledValue(13, ScaleXY.X), DpiHelper.GetScaledValue(13, ScaleXY.Y));

            }
        }

        protected override Rectangle RotateButtonRect
        {
            get
            {
                // Rotate and OnTop exist only while the mirror is connected. When OnTop is empty,
                // ScreenOffButtonRect falls back to MinButtonRect.
                if (MirrorConnected == false)
                {
                    return Rectangle.Empty;
                }
                if (IsFullScreenPhone)
                {
                    var findClso = MinButtonRect;
                    var padding = (ContentForm?.ReverseControlConnected ?? false) ? DpiHelper.GetScaledValue(10, ScaleXY.X) : DpiHelper.GetScaledValue(15, ScaleXY.X);
                    if (IsLandscape)
                    {
                        findClso.Y = findClso.Bottom + padding;
                        return findClso;
                    }
                    else
                    {
                        findClso.X = findClso.X - padding - findClso.Width;
                        return findClso;
                    }
                }
                if (IsLandscape)
                    return DpiHelper.GetScaledRect(38, 96, 16, 16);
                return new Rectangle(Width - DpiHelper.GetScaledValue(96, ScaleXY.X), DpiHelper.GetScaledValue(38, ScaleXY.Y), DpiHelper.GetScaledValue(16, ScaleXY.X), DpiHelper.GetScaledValue(16, ScaleXY.Y));

            }
        }

        protected override Rectangle OnTopButtonRect
        {
            get
            {
                if (MirrorConnected == false)
                {
                    return Rectangle.Empty;
                }
                if (IsFullScreenPhone)
                {
                    var pinRect = RotateButtonRect;

                    var padding = (ContentForm?.ReverseControlConnected ?? false) ? DpiHelper.GetScaledValue(10, ScaleXY.X) : DpiHelper.GetScaledValue(15, ScaleXY.X);

                    if (IsLandscape)
                    {
                        pinRect.Y = pinRect.Bottom + padding;
                        return pinRect;
                    }
                    else
                    {
                        pinRect.X = pinRect.X - padding - pinRect.Width;
                        return pinRect;
                    }
                }
                if (IsLandscape)
                    return DpiHelper.GetScaledRect(36, 132, 16, 16);
                return new Rectangle(Width - DpiHelper.GetScaledValue(124, ScaleXY.X), DpiHelper.GetScaledValue(40, ScaleXY.Y), DpiHelper.GetScaledValue(16, ScaleXY.X), DpiHelper.GetScaledValue(16, ScaleXY.Y));

            }
        }

        protected override Rectangle HeaderRect
        {
            get
            {
                // In the full-screen-phone skin the header is 52 reference pixels scaled to the
                // window. DrawPhoneFrame paints over this area.
                if (IsFullScreenPhone)
                {
                    if (IsLandscape)
                    {
                        // Landscape makes the header a left-hand strip the full height of the
                        // window. Portrait makes it a top band the full width.
                        var factor = Width / FrameImageActualSize.Height;
                        return new Rectangle(0, 0, (int)(52 * factor), Height);

                    }
                    else
                    {
                        var factor = Height / FrameImageActualSize.Height;
                        return new Rectangle(0, 0, Width, (int)(52 * factor));
                    }
                }
                if (IsLandscape)
                {
                    return new Rectangle(0, 0, DpiHelper.GetScaledValue(60, ScaleXY.Y), Height);
                }
                return new Rectangle(0, 0, Width, DpiHelper.GetScaledValue(60, ScaleXY.Y));

            }
        }

        protected override Rectangle SizingGripperRect
        {
            get
            {
                // An empty gripper leaves resizing to the four corner rectangles below.
                return Rectangle.Empty;
            }
        }

        protected override Rectangle LUSizeGripperRect
        {
            get
            {
                // Corner grab areas are 40 scaled pixels square, or 50 in the full-screen-phone
                // skin. Each is anchored to its own corner from the live Width and Height.
                var size = DpiHelper.GetScaledSize(40, 40);
                if (IsFullScreenPhone)
                {
                    size = DpiHelper.GetScaledSize(50, 50);
                }
                return new Rectangle(0, 0, size.Width, size.Height);
            }
        }

        protected override Rectangle LDSizeGripperRect
        {
            get
            {
                var factor = ShouldUseV3Stretch ? StretchFactor : 1;
                var size = DpiHelper.GetScaledSize(40, 40);
                if (IsFullScreenPhone)
                {
                    size = DpiHelper.GetScaledSize(50, 50);
                }
                return new Rectangle(0, Height - size.Height, size.Width, size.Height);
            }
        }

        protected override Rectangle RUSizeGripperRect
        {
            get
            {
                var factor = ShouldUseV3Stretch ? StretchFactor : 1;
                var size = DpiHelper.GetScaledSize(40, 40);
                if (IsFullScreenPhone)
                {
                    size = DpiHelper.GetScaledSize(50, 50);
                }
                return new Rectangle(Width - size.Width, 0, size.Width, size.Height);

            }
        }

        protected override Rectangle RDSizeGripperRect
        {
            get
            {
                var factor = ShouldUseV3Stretch ? StretchFactor : 1;
                var size = DpiHelper.GetScaledSize(40, 40);
                if (IsFullScreenPhone)
                {
                    size = DpiHelper.GetScaledSize(50, 50);
                }
                return new Rectangle(Width - size.Width, Height - size.Height, size.Width, size.Height);
            }
        }

        /// <summary>
        /// Insets for V3 stretch, in frame-image pixels and not DPI scaled. The landscape values
        /// are the portrait ones rotated the same way as FrameImgagePad.
        /// </summary>
        Padding FrameImageV3PadThis
        {
            get
            {
                if (IsLandscape)
                    return new Padding(135, 40, 140, 34);
                return new Padding(34, 135, 40, 140);
            }
        }

        public override Padding FrameImgageV3Pad
        {
            get
            {
                return FrameImageV3PadThis;
            }
        }

        protected override Padding ContentPad
        {
            get
            {
                if (IsFullScreenPhone)
                {
                    // This maps Top to left, Left to top, Bottom to right and Right to bottom, a
                    // transpose rather than a rotation. In the full-screen-phone skin the bottom
                    // is also reduced by 5 unscaled pixels. At scale 1 this turns (13, 36, 14, 36)
                    // into (36, 13, 36, 9).
                    if (IsLandscape)
                        return new Padding(contentFullPad.Top, contentFullPad.Left, contentFullPad.Bottom, contentFullPad.Right - 5);
                    return contentFullPad;
                }
                if (IsLandscape)
                    return new Padding(contentPad.Top, contentPad.Left, contentPad.Bottom, contentPad.Right);
                return contentPad;
            }
        }

        protected override Padding ContentV3Pad
        {
            get
            {
                // The factor is capped at 1, so the pad can shrink with the window but never grow
                // past its image-pixel values. Example: Width 392 gives about 0.5006 and a pad of
                // (17, 67, 20, 70).
                float factor = (float)Width / FrameImageActualSize.Width;
                if (factor > 1)
                {
                    factor = 1;
                }
                return new Padding((int)(FrameImageV3PadThis.Left * factor), (int)(FrameImageV3PadThis.Top * factor), (int)(FrameImageV3PadThis.Right * factor), (int)(FrameImageV3PadThis.Bottom * factor));
            }
        }

        protected override Type ContentFormType
        {
            get
            {
                // Tells the base form which content form type to create. The ContentForm property
                // below casts back to this type.
                return typeof(AndroidMirrorContentForm);
            }
        }

        protected override string DeviceType
        {
            get
            {
                return "android";
            }
        }

        public AndroidMirrorContentForm ContentForm
        {
            get
            {
                // The as-cast yields null when the base has no content form yet, which is why
                // callers use ?. or null checks.
                return base.ContentForm as AndroidMirrorContentForm;
            }
        }

        public override bool ShouldUseV3Stretch
        {
            get
            {
                // V3 stretch applies only to the standard skin in portrait, and only once the
                // window is narrower than the default width.
                if (IsFullScreenPhone || IsLandscape)
                {
                    return false;
                }
                return Width < WinDefaultSize.Width;
            }
        }

        Rectangle BackButtonRect
        {
            get
            {
                // The three navigation buttons sit 58 scaled pixels in from the bottom edge in
                // portrait, or from the right edge in landscape. The full-screen-phone skin has
                // none.
                var x = DpiHelper.GetScaledValue(58, ScaleXY.X);
                if (IsFullScreenPhone)
                {
                    return Rectangle.Empty;
                }
                if (IsLandscape)
                {
                    var yPadLeft = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                    var yPadRight = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                    // Landscape applies the same spacing rule along the height instead of the
                    // width.
                    var yMiddle = (Height - phoneButtonSize.Height * 3 - yPadLeft - yPadRight) / 4f;
                    var y = yPadLeft + yMiddle;
                    return new Rectangle(Width - x, (int)y, phoneButtonSize.Width, phoneButtonSize.Height);
                }
                var xPadLeft = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                var xPadRight = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                // The free length, after removing three buttons and 20-pixel margins, is split
                // into quarters. Back sits one quarter past the left margin. At scale 1 with Width
                // 392: (392 - 90 - 40) / 4 = 65.5, so Back starts at x 85.
                var xMiddle = (Width - phoneButtonSize.Width * 3 - xPadLeft - xPadRight) / 4f;
                return new Rectangle((int)(xPadLeft + xMiddle), Height - x, phoneButtonSize.Width, phoneButtonSize.Height);
            }
        }

        /// <summary>
        /// Reference dimensions of the frame image. Every window-to-image factor in this class
        /// divides by one of these, so they must change with the artwork.
        /// </summary>
        public override SizeF FrameImageActualSize
        {
            get
            {
                if (IsFullScreenPhone)
                {
                    return new SizeF(777, 1703);
                }
                return new SizeF(783, 1531);
            }
        }

        Rectangle HomeButtonRect
        {
            get
            {
                if (IsFullScreenPhone)
                {
                    return Rectangle.Empty;
                }
                var interval = DpiHelper.GetScaledValue(58, ScaleXY.X);
                if (IsLandscape)
                {
                    // Home is centered on the long axis. At Width 392 its x is (392 - 30) / 2 =
                    // 181.
                    return new Rectangle(Width - interval, (Height - phoneButtonSize.Width) / 2, phoneButtonSize.Width, phoneButtonSize.Height);
                }
                return new Rectangle((Width - phoneButtonSize.Width) / 2, Height - interval, phoneButtonSize.Width, phoneButtonSize.Height);
            }
        }

        Rectangle RecentButtonRect
        {
            get
            {
                var x = DpiHelper.GetScaledValue(58, ScaleXY.X);
                if (IsFullScreenPhone)
                {
                    return Rectangle.Empty;
                }
                if (IsLandscape)
                {
                    var yPadLeft = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                    var yPadRight = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                    var yMiddle = (Height - phoneButtonSize.Height * 3 - yPadLeft - yPadRight) / 4f;
                    // Mirror of BackButtonRect, placed one quarter in from the far margin. At
                    // Width 392 that is 392 - 20 - 65.5 - 30, which truncates to 276.
                    var y = Height - yPadRight - yMiddle - phoneButtonSize.Height;
                    return new Rectangle(Width - x, (int)y, phoneButtonSize.Width, phoneButtonSize.Height);
                }
                var xPadLeft = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                var xPadRight = DpiHelper.GetScaledValue(20f, ScaleXY.X);
                var xMiddle = (Width - phoneButtonSize.Width * 3 - xPadLeft - xPadRight) / 4f;
                var curX = Width - xPadRight - xMiddle - phoneButtonSize.Width;
                return new Rectangle((int)curX, Height - x, phoneButtonSize.Width, phoneButtonSize.Height);
            }
        }

        Rectangle ScreenOffButtonRect
        {
            get
            {
                // Starts from the pin button, or from minimize when the pin is hidden because the
                // mirror is disconnected. The button exists only while reverse control is
                // connected.
                var buttonRect = OnTopButtonRect;
                if (buttonRect.IsEmpty)
                {
                    buttonRect = MinButtonRect;
                }
                if (ContentForm?.ReverseControlConnected != true)
                    return Rectangle.Empty;
                if (IsFullScreenPhone)
                {
                    var padding = DpiHelper.GetScaledValue(10, ScaleXY.X);

                    if (IsLandscape)
                    {
                        buttonRect.Y = buttonRect.Bottom + padding;
                        return buttonRect;
                    }
                    else
                    {
                        buttonRect.X = buttonRect.X - padding - buttonRect.Width;
                        return buttonRect;
                    }
                }
                // In the standard skin the button is 14 by 16. It sits 12 scaled pixels below the
                // reference button in landscape, or 12 to its left in portrait.
                var size = DpiHelper.GetScaledSize(14, 16);
                if (IsLandscape)
                {
                    return new Rectangle(buttonRect.X + (buttonRect.Width - size.Width) / 2, buttonRect.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y), size.Width, size.Height);
                }
                return new Rectangle(buttonRect.X - DpiHelper.GetScaledValue(12, ScaleXY.X) - size.Width, buttonRect.Y - DpiHelper.GetScaledValue(2, ScaleXY.Y), size.Width, size.Height);
            }
        }

        /// <summary>
        /// Hover and pressed flags for the buttons this class draws. Each setter repaints only when
        /// the value changes, so repeated mouse moves over the same button do not trigger redraws.
        /// </summary>
        bool mouseHoverBtnBack = false;
        bool MouseHoverBtnBack
        {
            get { return mouseHoverBtnBack; }
            set
            {
                if (mouseHoverBtnBack != value)
                {
                    mouseHoverBtnBack = value;
                    UpdateWindowShow();
                }
            }
        }

        bool mouseDownBtnBack = false;
        bool MouseDownBtnBack
        {
            get { return mouseDownBtnBack; }
            set
            {
                if (mouseDownBtnBack != value)
                {
                    mouseDownBtnBack = value;
                    UpdateWindowShow();
                }
            }
        }

        bool mouseHoverBtnRecent = false;
        bool MouseHoverBtnRecent
        {
            get { return mouseHoverBtnRecent; }
            set
            {
                if (mouseHoverBtnRecent != value)
                {
                    mouseHoverBtnRecent = value;
                    UpdateWindowShow();
                }
            }
        }

        bool mouseDownBtnRecent = false;
        bool MouseDownBtnRecent
        {
            get { return mouseDownBtnRecent; }
            set
            {
                if (mouseDownBtnRecent != value)
                {
                    mouseDownBtnRecent = value;
                    UpdateWindowShow();
                }
            }
        }
        bool mouseHoverBtnScreenOff = false;
        bool MouseHoverBtnScreenOff
        {
            get { return mouseHoverBtnScreenOff; }
            set
            {
                if (mouseHoverBtnScreenOff != value)
                {
                    mouseHoverBtnScreenOff = value;
                    UpdateWindowShow();
                }
            }
        }

        bool mouseDownBtnScreenOff = false;
        bool MouseDownBtnScreenOff
        {
            get { return mouseDownBtnScreenOff; }
            set
            {
                if (mouseDownBtnScreenOff != value)
                {
                    mouseDownBtnScreenOff = value;
                    UpdateWindowShow();
                }
            }
        }

        /// <summary>
        /// Backing field for the skin choice. A few getters read it directly instead of going
        /// through the property.
        /// </summary>
        bool isFullScreenPhone = false;

        public bool IsFullScreenPhone
        {
            get
            {
                return isFullScreenPhone;
            }
            set
            {
                // A real change re-parents the windows through UpdateOwner and repaints. Assigning
                // the same value does nothing.
                if (isFullScreenPhone != value)
                {
                    isFullScreenPhone = value;
                    OnFullScreenPhoneChanged();
                }
            }
        }

        #region ports for mobile div "webconnect"
        public void SetContentWebMiraData(WebMiraData wmd)
        {
            // A null data object stores -1 cast to ulong, which under default unchecked conversion
            // is ulong.MaxValue. Otherwise the SessionID is cast through long. The content form
            // gets the same object, which OnFullscreenedChanged later uses to send messages.
            FormSessionID = (ulong)(wmd != null ? (long)wmd.SessionID : -1L);
            var content = ContentForm;
            if (content != null)
            {
                content.MiraData = wmd;
            }

        }
        public float CornerRadius
        {
            get
            {
                // The radius is 0 in the standard skin and 2 in the full-screen-phone skin.
                if (IsFullScreenPhone == false)
                {
                    return 0;
                }
                var factor = Height / FrameImageActualSize.Height;
                return 2;
            }
        }
        #endregion



        public AndroidMirrorForm()
        {
            InitializeComponent();

            // KeyPreview makes the form receive key events before the focused child control does.
            KeyPreview = true;
        }

        /// <summary>
        /// The full-screen-phone skin has its own sizing routine. Otherwise the base size is taken
        /// and corrected only when it is about to change to a narrow portrait width.
        /// </summary>
        protected override Size CalcSizeForShow(Size showSize, bool scaleSize, bool useCurSize, Size specifiedMaxSize)
        {
            if (IsFullScreenPhone)
            {
                return CalcSizeForShowFullScreenPhone(showSize, scaleSize, useCurSize, specifiedMaxSize);
            }
            var size = base.CalcSizeForShow(showSize, scaleSize, useCurSize, specifiedMaxSize);
            if (showSize.IsEmpty)
            {
                return size;
            }
            if (size == Size)
            {
                return size;
            }
            // Below the default width the frame is drawn with V3 stretch, so the fixed ContentPad
            // is swapped for the scaled V3 pad. Example at scale 1 with width 300: the factor is
            // 0.383 and the pad is (13, 51, 15, 53). Horizontal insets of 36 are replaced by 28
            // and vertical insets of 134 by 104, which gives width 292.
            if (IsLandscape == false && size.Width < WinDefaultSize.Width)
            {
                float factor = (float)size.Width / FrameImageActualSize.Width;
                if (factor > 1)
                {
                    factor = 1;
                }
                var imgPad = new Padding((int)(FrameImageV3PadThis.Left * factor), (int)(FrameImageV3PadThis.Top * factor), (int)(FrameImageV3PadThis.Right * factor), (int)(FrameImageV3PadThis.Bottom * factor));
                size = new Size(size.Width - ContentPad.Horizontal + imgPad.Horizontal, size.Height - ContentPad.Vertical + imgPad.Vertical);
            }

            return size;
        }

        /// <summary>
        /// Sizes the full-screen-phone window from the requested content size while keeping the
        /// image aspect ratio. The result is bounded by MinHeight, the screen working area and any
        /// caller-supplied maximum.
        /// </summary>
        private Size CalcSizeForShowFullScreenPhone(Size showSize, bool scaleSize, bool useCurSize, Size specifiedMaxSize)
        {
            if (showSize.IsEmpty)
            {
                return WinDefaultSize;
            }
            // Reading Handle creates the window handle if it does not exist yet. The width limit
            // is 19/20 of the working area of the screen the form is on.
            Size maxSize = Screen.FromHandle(this.Handle).WorkingArea.Size;
            maxSize.Width = maxSize.Width * 19 / 20;
            maxSize.Height = maxSize.Height;
            // Zero or negative components of specifiedMaxSize are ignored, and a specified limit
            // can only tighten the screen bound, never loosen it.
            if (specifiedMaxSize.Width > 0 && specifiedMaxSize.Width < maxSize.Width)
            {
                maxSize.Width = specifiedMaxSize.Width;
            }
            if (specifiedMaxSize.Height > 0 && specifiedMaxSize.Height < maxSize.Height)
            {
                maxSize.Height = specifiedMaxSize.Height;
            }
            Size newSize;
            Size realSize = scaleSize ? DpiHelper.GetScaledSize(showSize) : showSize;
            // Height is the driving dimension: content height plus the vertical content inset.
            // Width is then derived from the image ratio.
            int height = realSize.Height + ContentPad.Vertical;
            if ((maxSize.Height <= 0 || height <= maxSize.Height) && height >= MinHeight)
            {
                if (IsLandscape)
                {
                    newSize = new Size((int)(height * FrameImageActualSize.Height / FrameImageActualSize.Width), height);
                }
                else
                {
                    // In portrait, width = height * 777 / 1703. For example, height 900 gives a
                    // width of 410.
                    newSize = new Size((int)(height * FrameImageActualSize.Width / FrameImageActualSize.Height), height);
                }
            }
            else if (useCurSize)
            {
                newSize = Size;
            }
            else
            {
                // Out of range and not keeping the current size: the height is clamped into
                // [MinHeight, maxSize.Height] and the width is derived again.
                height = height < MinHeight ? MinHeight : height > maxSize.Height ? maxSize.Height : height;
                if (IsLandscape)
                {
                    var factor = height / FrameImageActualSize.Width;
                    newSize = new Size((int)(height * FrameImageActualSize.Height / FrameImageActualSize.Width), height);
                }
                else
                {
                    var factor = height / FrameImageActualSize.Height;
                    newSize = new Size((int)(height * FrameImageActualSize.Width / FrameImageActualSize.Height), height);
                }
            }
            if (newSize.Width > maxSize.Width)
            {
                if (useCurSize)
                {
                    newSize = Size;
                }
                else
                {
                    // If the result is still too wide, either the current size is kept, or the
                    // width is set to the limit and the height is scaled down by the same
                    // height-to-width ratio.
                    var factor = (float)newSize.Height / newSize.Width;
                    newSize.Width = maxSize.Width;
                    newSize.Height = (int)(newSize.Width * factor);
                }
            }
            return newSize;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The toolbar is told to show its three-button layout, if a toolbar exists.
            if (ToolbarForm != null)
                ToolbarForm.HasThreeButton = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (Fullscreened == false)
            {
                // Hit tests run in order Back, Home, Recent, ScreenOff, and each one is skipped
                // once an earlier one matches, so at most one button is hovered. The order decides
                // which button wins where rectangles overlap.
                MouseHoverBtnBack = BackButtonRect.Contains(e.X, e.Y);
                MouseHoverBtnHome = !MouseHoverBtnBack && HomeButtonRect.Contains(e.X, e.Y);
                MouseHoverBtnRecent = !MouseHoverBtnBack && !MouseHoverBtnHome && RecentButtonRect.Contains(e.X, e.Y);
                MouseHoverBtnScreenOff = !MouseHoverBtnBack && !MouseHoverBtnHome && !MouseHoverBtnRecent && ScreenOffButtonRect.Contains(e.X, e.Y);

            }

        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Fullscreened)
                return;

            // Same exclusive order as OnMouseMove, applied to the pressed flags.
            MouseDownBtnBack = BackButtonRect.Contains(e.X, e.Y);

            MouseDownBtnHome = !MouseDownBtnBack && HomeButtonRect.Contains(e.X, e.Y);

            MouseDownBtnRecent = !MouseDownBtnBack && !MouseDownBtnHome && RecentButtonRect.Contains(e.X, e.Y);

            MouseDownBtnScreenOff = !MouseDownBtnBack && !MouseDownBtnHome && !MouseDownBtnRecent && ScreenOffButtonRect.Contains(e.X, e.Y);


            // A press that lands on none of these buttons, including the base close and minimize
            // buttons, starts dragging the window from the screen point.
            if (!MouseDownBtnClose && !MouseDownBtnMin && !MouseDownBtnHome && !MouseDownBtnBack && !MouseDownBtnRecent && !MouseDownBtnScreenOff)
            {
                BeginMouseDownMoving(this.PointToScreen(e.Location));
            }

        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Releasing the mouse anywhere clears every pressed flag. Each setter repaints only
            // the flags that were set.
            MouseDownBtnBack = MouseDownBtnHome = MouseDownBtnRecent = MouseDownBtnScreenOff = false;

        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Leaving the window clears hover so no button stays highlighted.
            MouseHoverBtnBack = MouseHoverBtnHome = MouseHoverBtnRecent = MouseHoverBtnScreenOff = false;

        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Fullscreened == false)
            {
                // Clicks are dispatched from the hover flags set by the last mouse move, not from
                // the click position, and only the first matching button acts.
                if (MouseHoverBtnBack)
                {
                    OnBackButtonClick();
                    return;
                }
                if (MouseHoverBtnRecent)
                {
                    OnRecentButtonClick();
                    return;
                }
                if (MouseHoverBtnScreenOff)
                {
                    OnScreenOffButtonClick();
                    return;
                }
            }

        }

        protected override Point GetToolbarLocation()
        {
            if (Fullscreened)
            {
                // In fullscreen the toolbar sits against the right edge of the screen, vertically
                // centered.
                var scrnBounds = ScreenHelper.GetControlInsideScreenBounds(this);

                return new Point(scrnBounds.Right - ToolbarForm.Width, scrnBounds.Top + (scrnBounds.Height - ToolbarForm.Height) / 2);
            }
            if (IsFullScreenPhone)
            {

                // The factor is the window's short side over the image width, so offsets of 5 and
                // 119 reference pixels follow the drawn phone. Landscape puts the toolbar above
                // the window; portrait puts it at the right edge, overlapping by the margin.
                var targetSize = IsLandscape ? Height : Width;
                var factor = targetSize / FrameImageActualSize.Width;
                var barMargin = (int)(5 * factor);
                if (IsLandscape)
                {
                    return new Point(Left + (int)(119 * factor), Top + barMargin - ToolbarForm.Height);
                }
                else
                {
                    return new Point(Right - barMargin, Top + (int)(119 * factor));
                }
            }
            {
                // This unconditioned block handles the standard skin with fixed DPI-scaled offsets
                // of 15 and 54.
                var barMargin = DpiHelper.GetScaledValue(15, ScaleXY.X);
                if (IsLandscape)
                {
                    return new Point(Left + DpiHelper.GetScaledValue(54, ScaleXY.X), Top + barMargin - ToolbarForm.Height);
                }
                else
                {
                    return new Point(Right - barMargin, Top + DpiHelper.GetScaledValue(54, ScaleXY.Y));
                }
            }



        }

        protected override void DrawPhoneFrame(Bitmap bitmap)
        {
            if (IsFullScreenPhone)
            {
                // The full-screen-phone skin always uses JiuGongTransform with the paired image
                // and window pads. It then fills the header band with NonVisibleBrush.
                ImageHelper.JiuGongTransform(FrameImage, FrameImgagePad, bitmap, FrameWindowPad);
                var headerRect = HeaderRect;
                if (headerRect.Width > 0 && headerRect.Height > 0)
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        g.FillRectangle(PresetBrushes.NonVisibleBrush, headerRect);
                    }
                }
                return;
            }

            // The standard skin switches drawing routine on the same test that CalcSizeForShow
            // uses to swap in the V3 pad, so size and drawing stay consistent.
            if (ShouldUseV3Stretch)
            {
                ImageHelper.V3Stretch(FrameImage, FrameImgageV3Pad, bitmap, ContentV3Pad);
            }
            else
            {
                ImageHelper.JiuGongTransform(FrameImage, FrameImgagePad, bitmap, FrameWindowPad);
            }

        }

        protected override void DrawPhoneButtons(Graphics graphics)
        {
            base.DrawPhoneButtons(graphics);
            if (MirrorConnected)
            {
                // The image follows pressed first, then hover, then normal. Landscape rotates each
                // glyph by -90 degrees to match the turned frame.
                ImageHelper.DrawImageRotated(graphics, (MouseDownBtnBack ? ResMgr.Table.PhoneBtnBackDown : (MouseHoverBtnBack ? ResMgr.Table.PhoneBtnBackHover : ResMgr.Table.PhoneBtnBackNormal)), BackButtonRect, IsLandscape ? -90 : 0);
                ImageHelper.DrawImageRotated(graphics, (MouseDownBtnHome ? ResMgr.Table.PhoneBtnHomeDown : (MouseHoverBtnHome ? ResMgr.Table.PhoneBtnHomeHover : ResMgr.Table.PhoneBtnHomeNormal)), HomeButtonRect, IsLandscape ? -90 : 0);
                ImageHelper.DrawImageRotated(graphics, (MouseDownBtnRecent ? ResMgr.Table.PhoneBtnRecentDown : (MouseHoverBtnRecent ? ResMgr.Table.PhoneBtnRecentHover : ResMgr.Table.PhoneBtnRecentNormal)), RecentButtonRect, IsLandscape ? -90 : 0);
            }
            else
            {
                // While disconnected every branch picks the normal image, so the buttons give no
                // hover or pressed feedback.
                ImageHelper.DrawImageRotated(graphics, (MouseDownBtnBack ? ResMgr.Table.PhoneBtnBackNormal : (MouseHoverBtnBack ? ResMgr.Table.PhoneBtnBackNormal : ResMgr.Table.PhoneBtnBackNormal)), BackButtonRect, IsLandscape ? -90 : 0);
                ImageHelper.DrawImageRotated(graphics, (MouseDownBtnHome ? ResMgr.Table.PhoneBtnHomeNormal : (MouseHoverBtnHome ? ResMgr.Table.PhoneBtnHomeNormal : ResMgr.Table.PhoneBtnHomeNormal)), HomeButtonRect, IsLandscape ? -90 : 0);
                ImageHelper.DrawImageRotated(graphics, (MouseDownBtnRecent ? ResMgr.Table.PhoneBtnRecentNormal : (MouseHoverBtnRecent ? ResMgr.Table.PhoneBtnRecentNormal : ResMgr.Table.PhoneBtnRecentNormal)), RecentButtonRect, IsLandscape ? -90 : 0);

            }

            // The full-screen-phone skin always draws the screen-off image, at whatever
            // ScreenOffButtonRect gives. The standard skin draws it only while the mouse is over
            // the window and a device is being controlled.
            if (isFullScreenPhone)
                graphics.DrawImage(MouseDownBtnScreenOff ? ResMgr.Table.MainWinOffBtnDown
                        : MouseHoverBtnScreenOff ? ResMgr.Table.MainWinOffBtnHover
                        : ResMgr.Table.FullPhoneScreenOffImage, ScreenOffButtonRect);
            else
            {
                if (MouseIsHover && ContentForm?.CurControlDevice != null)
                    graphics.DrawImage(MouseDownBtnScreenOff ? ResMgr.Table.MainWinOffBtnDown
                        : MouseHoverBtnScreenOff ? ResMgr.Table.MainWinOffBtnHover
                        : ResMgr.Table.MainWinOffBtnNormal, ScreenOffButtonRect);
            }
        }

        protected override void DrawWindowButtonsBackGround(Graphics graphics)
        {
            if (IsFullScreenPhone)
            {
                // Draws a background strip behind the full-screen-phone window buttons. It is
                // centered across the rotate button's narrow axis and clamped at 0 so it never
                // starts outside the window.
                var btnHover = RotateButtonRect;
                if (IsLandscape)
                {
                    var bg = ResMgr.Table.AndroidFullScreenLandBg;
                    var size = DpiHelper.GetScaledSize(27, 138);
                    int left = btnHover.Left - (size.Width - btnHover.Width) / 2;
                    if (left < 0)
                    {
                        left = 0;
                    }
                    graphics.DrawImage(bg, left, DpiHelper.GetScaledValue(13, ScaleXY.Y), size.Width, size.Height);
                }
                else
                {
                    var bg = ResMgr.Table.AndroidFullScreenButtonBg;
                    var size = DpiHelper.GetScaledSize(137, 26);
                    int top = btnHover.Top - (size.Height - btnHover.Height) / 2;
                    if (top < 0)
                    {
                        top = 0;
                    }
                    graphics.DrawImage(bg, Width - size.Width, top, size.Width, size.Height);

                }
                return;

            }
        }

        protected override bool OnHomeButtonClick()
        {
            // The base handler gets the first chance. Only if it declines is HOME sent to the
            // controlled device, and true means the click was consumed.
            if (base.OnHomeButtonClick())
                return true;
            if (ContentForm != null && ContentForm.CurControlDevice != null)
            {
                MirrorLib.SendKeybdEventEx(ContentForm.CurControlDevice.CtrlIdentify, KeybdEventType.HOME_TYPE, -1, 1);
                return true;
            }
            return false;
        }

        protected override void OnBackButtonClick()
        {
            // If the content form has a front extension panel to hide, hiding it uses up the Back
            // press. Otherwise END_TYPE is sent to the device.
            if (ContentForm != null && ContentForm.HideFrontExtPanel())
                return;
            if (ContentForm?.CurControlDevice != null)
            {
                MirrorLib.SendKeybdEventEx(ContentForm.CurControlDevice.CtrlIdentify, KeybdEventType.END_TYPE, -1, 1);
            }
        }

        protected override void OnRecentButtonClick()
        {
            if (ContentForm?.CurControlDevice != null)
            {
                MirrorLib.SendKeybdEventEx(ContentForm.CurControlDevice.CtrlIdentify, KeybdEventType.APP_SWITCH_TYPE, -1, 1);
            }
        }

        protected void OnScreenOffButtonClick()
        {
            if (ContentForm?.CurControlDevice != null)
            {
                // The power key goes through the content form's SendKeyBoardEvent rather than
                // MirrorLib directly.
                ContentForm.SendKeyBoardEvent(KeybdEventType.POWER_TYPE, -1);
            }
        }

        protected override void OnFullscreenedChanged()
        {
            // Ownership is updated before the base handler runs. The new state is then reported
            // through the connection's MiraData as 1 for fullscreen and 0 otherwise.
            UpdateOwner();
            base.OnFullscreenedChanged();
            ContentForm?.MiraData?.SendMessage(string.Format("cmd-Window-Switch-Req:{0}", Fullscreened ? 1 : 0));
        }

        private void OnFullScreenPhoneChanged()
        {
            UpdateOwner();
            UpdateWindowShow();
        }

        private void UpdateOwner()
        {
            // WinForms rejects circular ownership, so the old owner link is cleared before the
            // reverse link is set. In the standard skin or in fullscreen the content form is owned
            // by this frame; in the full-screen-phone skin this frame is owned by the content
            // form.
            if (IsFullScreenPhone == false || Fullscreened)
            {
                this.Owner = null;
                this.ContentForm.Owner = this;
            }
            else
            {
                this.ContentForm.Owner = null;
                this.Owner = this.ContentForm;
            }
        }

        static Padding GetPaddingWithFactor(int left, int top, int right, int bottom, float factor)
        {
            // A factor of exactly 1 returns the values unchanged. Otherwise each side is
            // multiplied and truncated, so 27 * 0.5 gives 13.
            if (factor == 1)
                return new Padding(left, top, right, bottom);
            return new Padding((int)(left * factor), (int)(top * factor), (int)(right * factor), (int)(bottom * factor));
        }
    }
}
