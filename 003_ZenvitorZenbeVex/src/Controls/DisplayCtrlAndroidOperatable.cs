using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Zenvitor.ZenbeVex.Mirror;

namespace Zenvitor.ZenbeVex.Controls
{
    /// <summary>
    /// The Android picture that also takes input for reverse control: while it is enabled, mouse
    /// presses and drags become touches on the phone of the hosting content form, and while
    /// RightMouseTouching (game aiming) the mouse turns the view around AimPoint. Keys reach the
    /// phone through the IMEInputCtrl events, which the content form handles.
    /// </summary>
    public class DisplayCtrlAndroidOperatable : DisplayCtrlAndroid
    {
        private static ILog log = LogManager.GetLogger(typeof(DisplayCtrlAndroidOperatable));

        private bool rightMouseTouching;
        /// <summary>
        /// Where the aiming finger is, and whether it is down.
        /// </summary>
        private Point aimTouchPoint;
        private bool aimTouching;

        /// <summary>
        /// Raised when RightMouseTouching changes.
        /// </summary>
        public event Action RightMouseTouchingChanged = () => { };

        public bool ReverseControlEnabled { get; private set; }

        public bool LeftMouseIsDown { get; private set; }

        /// <summary>
        /// Set by the content form while a game key is held.
        /// </summary>
        public bool SomeKeyIsDown { get; set; }

        public bool AltGameKeyIsDown { get; set; }

        /// <summary>
        /// The phone screen is off: the next press wakes it instead of touching.
        /// </summary>
        public bool NeedLightScreen { get; set; }

        /// <summary>
        /// The aiming centre, in control coordinates.
        /// </summary>
        public Point AimPoint { get; set; }

        /// <summary>
        /// Aiming sensitivity, 1 to 10; 5 moves the view as far as the mouse moves.
        /// </summary>
        public int SensX { get; set; } = 5;

        public int SensY { get; set; } = 5;

        /// <summary>
        /// Aiming: the mouse is captured at AimPoint and its moves drag a finger on the phone.
        /// Turning it off lifts that finger.
        /// </summary>
        public bool RightMouseTouching
        {
            get { return rightMouseTouching; }
            set
            {
                if (rightMouseTouching != value)
                {
                    rightMouseTouching = value;
                    if (!value)
                    {
                        EndAimTouch();
                    }
                    RightMouseTouchingChanged();
                }
            }
        }

        public void EnabledReverseControl(bool enable, bool usb)
        {
            log.InfoFormat("Reverse control enabled: {0}, usb: {1}.", enable, usb);
            ReverseControlEnabled = enable;
            if (!enable)
            {
                LeftMouseIsDown = false;
                RightMouseTouching = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            string device = ControlDeviceID;
            if (device == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            if (NeedLightScreen)
            {
                MirrorLib.SendKeybdEventEx(device, KeybdEventType.POWER_TYPE, -1, 1);
                return;
            }
            LeftMouseIsDown = true;
            SendTouch(device, e.Location, TouchEventType.BUTTON_DOWN);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            string device = ControlDeviceID;
            if (device == null)
            {
                return;
            }
            if (RightMouseTouching)
            {
                MoveAim(device, e.Location);
            }
            else if (LeftMouseIsDown)
            {
                SendTouch(device, e.Location, TouchEventType.MOUSE_MOVE);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left || !LeftMouseIsDown)
            {
                return;
            }
            LeftMouseIsDown = false;
            string device = ControlDeviceID;
            if (device != null)
            {
                SendTouch(device, e.Location, TouchEventType.BUTTON_UP);
            }
        }

        /// <summary>
        /// The device of the hosting content form, or null while reverse control is off.
        /// </summary>
        private string ControlDeviceID
        {
            get
            {
                if (!ReverseControlEnabled)
                {
                    return null;
                }
                return (FindForm() as MirrorContentForm)?.CurControlDevice?.CtrlIdentify;
            }
        }

        /// <summary>
        /// The mouse offset from AimPoint, scaled by the sensitivity, moves the finger; the cursor
        /// goes back to AimPoint so the next move is measured from there. A finger that would leave
        /// the picture is lifted and put down again at the centre on the next move.
        /// </summary>
        private void MoveAim(string device, Point location)
        {
            int dx = (location.X - AimPoint.X) * SensX / 5;
            int dy = (location.Y - AimPoint.Y) * SensY / 5;
            if (dx == 0 && dy == 0)
            {
                return;
            }
            if (!aimTouching)
            {
                MirrorLib.SendTouchEventAimPointModeEx(device, TouchEventType.BUTTON_DOWN);
                aimTouchPoint = AimPoint;
                aimTouching = true;
            }
            aimTouchPoint.Offset(dx, dy);
            if (ClientRectangle.Contains(aimTouchPoint))
            {
                SendTouch(device, aimTouchPoint, TouchEventType.MOUSE_MOVE);
            }
            else
            {
                EndAimTouch();
            }
            System.Windows.Forms.Cursor.Position = PointToScreen(AimPoint);
        }

        private void EndAimTouch()
        {
            string device = ControlDeviceID;
            if (aimTouching && device != null)
            {
                MirrorLib.SendTouchEventAimPointModeEx(device, TouchEventType.BUTTON_UP);
            }
            aimTouching = false;
        }

        /// <summary>
        /// Maps the point back to the unrotated phone picture (the same turns as the BLE mouse
        /// uses) and sends it with the picture size it was measured in.
        /// </summary>
        private void SendTouch(string device, Point p, TouchEventType type)
        {
            int w = Width, h = Height;
            switch (Rotate)
            {
                case 1:
                    MirrorLib.SendTouchEventEx(device, h - p.Y, p.X, h, w, type);
                    break;
                case 2:
                    MirrorLib.SendTouchEventEx(device, w - p.X, h - p.Y, w, h, type);
                    break;
                case 3:
                    MirrorLib.SendTouchEventEx(device, p.Y, w - p.X, h, w, type);
                    break;
                default:
                    MirrorLib.SendTouchEventEx(device, p.X, p.Y, w, h, type);
                    break;
            }
        }
    }
}
