/*
 * Forwards mouse and keyboard input from a mirrored screen to an Apple device through
 * BleControlServiceMgr.BleControlService. A left-button press first checks Bluetooth and the BLE
 * control link and sends a press. Moves made while the button is held send further positions, and
 * the mouse-up sends a release only when a press was actually sent. Every mouse point and window
 * size passes through GetNewLocationPoint and GetNewWindowSize, which remap them in landscape live
 * mode with auto-rotation on. Separately, when EnableMouseMoving is set, the control tracks the
 * drag offset from the press point, raises drag events, and exposes the offset through
 * CaculatePos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using Zenvitor.ZenbeVex.Mirror.BleLib;
using System.Threading;

namespace Zenvitor.ZenbeVex.Controls
{
    public class DisplayCtrliOS : IMEInputCtrl
    {
        /// <summary>
        /// Used as the rotation value only while AppleDeviceHelper.RotateState is negative.
        /// </summary>
        public int RotateState = 0;
        /// <summary>
        /// Only the value 1 makes the two remapping helpers change anything.
        /// </summary>
        public int AutoRotateState = 0;
        /// <summary>
        /// Each event starts with an empty handler, so the drag events can be raised directly
        /// without a null check.
        /// </summary>
        public event EventHandler MouseDownMovingBegin = (a, d) => { };
        public event EventHandler MouseDownMovingEnd = (a, d) => { };
        public event EventHandler MouseDownMoving = (a, d) => { };
        public event EventHandler ConnectMultiHandle = (a, d) => { };
        public event EventHandler ConnectFailedHandle = (a, d) => { };
        public event EventHandler ConnectBleFailedHandle = (a, d) => { };

        /// <summary>
        /// Drag offset in screen pixels from the press point; zero whenever no drag is in progress.
        /// </summary>
        private int xdiff = 0, ydiff = 0;
        /// <summary>
        /// Kept in screen coordinates, like the positions compared against it, so the offset does
        /// not depend on where the control sits.
        /// </summary>
        private System.Drawing.Point mouseDownPos;
        private bool mouseIsDown = false;
        /// <summary>
        /// Set only after a press reached SendMouse; OnMouseUp uses it to pair every release with
        /// an earlier press.
        /// </summary>
        private bool pressSent = false;
        private IContainer components;
        private ILog log = LogManager.GetLogger(typeof(DisplayCtrliOS));

        [DefaultValue(true)]
        public bool EnableMouseMoving { get; set; }

        /// <summary>
        /// A disabled WinForms control receives no mouse or key events, so input is ignored until
        /// some other code enables it.
        /// </summary>
        public DisplayCtrliOS()
        {
            InitializeComponent();
            this.Enabled = false;
        }

        /// <summary>
        /// Shifts the given point by the current drag offset, e.g. (100,50) with an offset of
        /// (30,-10) gives (130,40); between drags the offset is zero.
        /// </summary>
        public System.Drawing.Point CaculatePos(System.Drawing.Point startPos)
        {
            startPos.Offset(xdiff, ydiff);
            return startPos;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if(EnableMouseMoving)
            {
                mouseIsDown = true;
                mouseDownPos = this.PointToScreen(e.Location);
                this.Cursor = Cursors.SizeAll;
                MouseDownMovingBegin(this, EventArgs.Empty);
            }

            // If either check fails, the method returns before pressSent is set, so the matching
            // mouse-up sends no release.
            if (e.Button == MouseButtons.Left)
            {
                bool openSuc = AppleDeviceHelper.OpenBluetooth();
                if (!openSuc)
                {
                    ConnectBleFailedHandle?.Invoke(null, e);
                    return;
                }

                if (!BleControlServiceMgr.BleControlSuccess)
                {
                    ConnectFailedHandle?.Invoke(null, e);
                    return;
                }

                mouseIsDown = true;
                pressSent = true;

                Point realPoint = GetNewLocationPoint(e.X, e.Y, this.Width, this.Height);
                Size windowSize = GetNewWindowSize(e.X, e.Y, this.Width, this.Height);

                // A non-negative rotation from AppleDeviceHelper takes priority over this
                // control's RotateState.
                int rotatevalue = (AppleDeviceHelper.RotateState < 0) ? RotateState : AppleDeviceHelper.RotateState;
                //若主窗口横屏且当前旋转关闭（苹果手机为横屏）时自动旋转
                if (windowSize.Width > windowSize.Height && rotatevalue == 0 && AppleDeviceHelper.RotateState < 0)
                {
                    rotatevalue = 4;
                }

                // The press passes 1 as the second argument, along with the remapped point, the
                // effective window size, the device screen size and the chosen rotation.
                BleControlServiceMgr.BleControlService.SendMouse(0, 1, realPoint.X, realPoint.Y, windowSize.Width, windowSize.Height, AppleDeviceHelper.AppleDeviceSize.Width, AppleDeviceHelper.AppleDeviceSize.Height, rotatevalue);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseIsDown && EnableMouseMoving)
            {
                var newPos = this.PointToScreen(e.Location);
                xdiff = newPos.X - mouseDownPos.X;
                ydiff = newPos.Y - mouseDownPos.Y;
                MouseDownMoving(this, EventArgs.Empty);
            }

            // Every move while the button is held sends another event with 1 as the second
            // argument.
            if (mouseIsDown)
            {
                Point realPoint = GetNewLocationPoint(e.X, e.Y, this.Width, this.Height);
                Size windowSize = GetNewWindowSize(e.X, e.Y, this.Width, this.Height);

                // Unlike the press handler, which overrides only a rotation of 0, this override
                // replaces any value other than 4 whenever the window is wider than tall.
                int rotatevalue = (AppleDeviceHelper.RotateState < 0) ? RotateState : AppleDeviceHelper.RotateState;
                //若主窗口横屏（苹果手机为横屏）时强制自动旋转
                if (windowSize.Width > windowSize.Height && rotatevalue != 4 && AppleDeviceHelper.RotateState < 0)
                {
                    rotatevalue = 4;
                }

                BleControlServiceMgr.BleControlService.SendMouse(0, 1, realPoint.X, realPoint.Y, windowSize.Width, windowSize.Height, AppleDeviceHelper.AppleDeviceSize.Width, AppleDeviceHelper.AppleDeviceSize.Height, rotatevalue);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // The drag state is reset before the pressSent check, so it clears even when no
            // release is sent.
            xdiff = ydiff = 0;
            mouseIsDown = false;

            if (EnableMouseMoving)
            {
                MouseDownMovingEnd(this, EventArgs.Empty);
            }

            if (!pressSent)
                return;
            pressSent = false;

            Point realPoint = GetNewLocationPoint(e.X, e.Y, this.Width, this.Height);
            Size windowSize = GetNewWindowSize(e.X, e.Y, this.Width, this.Height);

            int rotatevalue = (AppleDeviceHelper.RotateState < 0) ? RotateState : AppleDeviceHelper.RotateState;
            //若主窗口横屏（苹果手机为横屏）时强制自动旋转
            if (windowSize.Width > windowSize.Height && rotatevalue != 4 && AppleDeviceHelper.RotateState < 0)
            {
                rotatevalue = 4;
            }

            // The release passes 0 as the second argument, where the press and moves passed 1.
            BleControlServiceMgr.BleControlService.SendMouse(0, 0, realPoint.X, realPoint.Y, windowSize.Width, windowSize.Height, AppleDeviceHelper.AppleDeviceSize.Width, AppleDeviceHelper.AppleDeviceSize.Height, rotatevalue);
            log.InfoFormat("OnMouseUp after X={0} Y={1} DeviceW={2}  DeviceH={3} Rotate={4}", realPoint.X, realPoint.Y, AppleDeviceHelper.AppleDeviceSize.Width, AppleDeviceHelper.AppleDeviceSize.Height, rotatevalue);
        }

        //计算转换后的坐标系点位，因缩放后导致的与坐标与原窗体坐标系之间发生应走设备屏幕变化，引起不一致，需要进行转换
        private Point GetNewLocationPoint(int ix, int iy, int iw, int ih)
        {
            // The point stays unchanged unless landscape live mode is on, the host form is not an
            // AndroidMirrorContentForm, and AutoRotateState is 1.
            Point realpoint = new Point(ix, iy);
            if (!AppSettings.LandScapeLiveMode ||
                this.FindForm() is AndroidMirrorContentForm)
                return realpoint;

            if (AutoRotateState != 1)
            {
                return realpoint;
            }

            //竖屏时自动旋转
            int imH = ih * ih / iw;
            // A portrait band of width ih*ih/iw is centred in the control, and X is made relative
            // to that band. For example, at 1600x900 the band is 506 wide, offsetX is 547, and
            // X=600 becomes 53. Points left of the band give a negative X, and a zero width throws
            // on the division.
            int offsetX = (iw - imH) / 2;
            realpoint.X = ix - offsetX;
            realpoint.Y = iy;
            return realpoint;
        }

        //计算转换后的窗体大小，因缩放后导致的与设备屏幕不一致情况，需要进行转换
        private Size GetNewWindowSize(int ix, int iy, int iw, int ih)
        {
            // Uses the same three conditions as GetNewLocationPoint, so the point and the size are
            // always remapped together.
            Size curSize = new Size(iw, ih);
            if (!AppSettings.LandScapeLiveMode ||
                this.FindForm() is AndroidMirrorContentForm)
                return curSize;

            if (AutoRotateState != 1)
            {
                return curSize;
            }

            // At 1600x900 this gives 506x900, the band width used for the point. Because this size
            // is taller than wide, the rotation override in the mouse handlers does not apply.
            int newH = ih * ih / iw;
            curSize.Width = newH;
            curSize.Height = ih;

            return curSize;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // Wheel input is not forwarded to the device.
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// 发送上下左右键
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Each arrow key that maps to a positive code is sent as an immediate press followed
            // by a release, with modifier 0.
            var keyList = new List<Keys> { Keys.Left, Keys.Right, Keys.Up, Keys.Down };
            if (keyList.Contains(e.KeyCode))
            {
                int keyvalue = AppleDeviceHelper.ConvertKeyCode((int)e.KeyCode);
                if (keyvalue > 0)
                {
                    BleControlServiceMgr.BleControlService.SendKeybd(0, 1, keyvalue, 0);
                    BleControlServiceMgr.BleControlService.SendKeybd(0, 0, keyvalue, 0);
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Alt+1 sends one DownLoudSpeaker button event, and Alt+2 sends two of them 50 ms
            // apart. The Thread.Sleep blocks the UI thread for that pause.
            if(e.Modifiers == Keys.Alt && e.KeyCode == Keys.D1)
            {
                //按下
                BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.DownLoudSpeaker, 0);
                return;
            }
            else if(e.Modifiers == Keys.Alt && e.KeyCode == Keys.D2)
            {
                //连点
                BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.DownLoudSpeaker, 0);
                Thread.Sleep(50);
                BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.DownLoudSpeaker, 0);
                return;
            }
            else if(e.Modifiers == Keys.ShiftKey
                || e.Modifiers == Keys.LShiftKey
                || e.Modifiers == Keys.RShiftKey
                || e.Modifiers == Keys.Shift)
            {
                int keyvalue = AppleDeviceHelper.ConvertKeyCode((int)e.KeyCode);
                // Like the other sends, mapped values of 0 or less are dropped. The
                // press carries modifier 2 and the release carries 0.
                if (keyvalue > 0)
                {
                    BleControlServiceMgr.BleControlService.SendKeybd(0, 1, keyvalue, 2);
                    BleControlServiceMgr.BleControlService.SendKeybd(0, 0, keyvalue, 0);
                }
                return;
            }

            // Each Ctrl chord maps to one device button and returns. Ctrl with any other key falls
            // through to the plain key send at the end.
            if(e.Modifiers == Keys.Control)
            {
                if(e.KeyCode == Keys.Add)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.MoreLoudSpeaker, 0);
                    return;
                }

                if (e.KeyCode == Keys.Subtract)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.LessLoudSpeaker, 0);
                    return;
                }

                if (e.KeyCode == Keys.Prior)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.Previous, 0);
                    return;
                }

                if (e.KeyCode == Keys.Next)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.Next, 0);
                    return;
                }

                if (e.KeyCode == Keys.D1)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.Lock, 0);
                    return;
                }

                if (e.KeyCode == Keys.D2)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.Siri, 0);
                    return;
                }

                if(e.KeyCode == Keys.D3)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.Menu, 0);
                    return;
                }

                if (e.KeyCode == Keys.D4)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.Switch, 0);
                    return;
                }

                if (e.KeyCode == Keys.D5)
                {
                    BleControlServiceMgr.BleControlService.SendButton(0, (int)HomeButton.PowerOff, 0);
                    return;
                }
            }

            // Any key not handled above, including unmatched Ctrl or Alt chords, is converted and
            // sent as a press and release with modifier 0. Keys that map to 0 or less are dropped.
            int iPhonekeyValue = AppleDeviceHelper.ConvertKeyCode((int)e.KeyCode);
            if (iPhonekeyValue > 0)
            {
                BleControlServiceMgr.BleControlService.SendKeybd(0, 1, iPhonekeyValue, 0);
                BleControlServiceMgr.BleControlService.SendKeybd(0, 0, iPhonekeyValue, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the managed container is released here, and only on an explicit dispose; base
            // disposal always runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the empty container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
