/*
 * Draws a custom one-pixel border over a TextBox's window after the base control has finished its
 * own message handling, choosing the colour from focus, mouse hover and an error flag. The mouse
 * and focus overrides only record hover state and request a repaint. WndProc then reads that state
 * and the colour properties when the listed window messages arrive. Each colour or flag setter
 * invalidates, so a change shows on the next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    public class BorderTextBox : TextBox
    {
        #region 字段
        /// <summary>
        /// When false, the pen keeps BorderColor whatever the focus, hover or error state, and the
        /// mouse and focus overrides skip their repaints.
        /// </summary>
        private bool _HotTrack = true;
        /// <summary>
        /// Set on every mouse move and cleared on leave; it only matters while the box is
        /// unfocused.
        /// </summary>
        private bool _IsMouseOver;
        private Color _BorderColor = Color.FromArgb(167, 166, 170);
        private Color _HotColor = Color.FromArgb(51, 94, 168);
        private Color _ErrorColor = Color.FromArgb(255, 91, 34);
        /// <summary>
        /// Has no visible effect on its own: the error colour is used only while the box is also
        /// focused or hovered, and only with HotTrack on.
        /// </summary>
        private bool errored = false;


        #endregion

        #region 方法

        public BorderTextBox()
            : base()
        {


        }

        /// <summary>
        /// The window DC covers the whole control, border included, so drawing at 0,0 reaches the
        /// frame; each DC taken here is handed back through ReleaseDC.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        #endregion

        #region 属性



        public bool Errord
        {
            get
            {

                return errored;
            }
            set
            {
                errored = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效
        /// </summary>
        [Category("行为"), Description("获得或设置一个值，指示当鼠标经过控件时控件边框是否发生变化。只在控件的BorderStyle为FixedSingle时有效"), DefaultValue(true)]
        public bool HotTrack
        {
            get
            {
                return _HotTrack;
            }
            set
            {
                _HotTrack = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 获得或设置控件的边框颜色
        /// </summary>
        [Category("外观"), Description("获得或设置控件的边框颜色"), DefaultValue(typeof(Color), "#A7A6AA")]
        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效
        /// </summary>
        [Category("外观"), Description("获得或设置当鼠标经过控件时控件的边框颜色。只在控件的BorderStyle为FixedSingle时有效"), DefaultValue(typeof(Color), "#335EA8")]
        public Color HotColor
        {
            get
            {
                return _HotColor;
            }
            set
            {

                _HotColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 错误时的边框颜色。只在控件的BorderStyle为FixedSingle时有效
        /// </summary>
        [Category("外观"), Description("错误时的边框颜色。只在控件的BorderStyle为FixedSingle时有效"), DefaultValue(typeof(Color), "#FF5B22")]        
        public Color ErrorColor
        {
            get
            {
                return _ErrorColor;
            }
            set
            {
                _ErrorColor = value;
                this.Invalidate();
            }
        }
        #endregion

        #region 重写方法

        protected override void OnMouseMove(MouseEventArgs e)
        {
            _IsMouseOver = true;
            if (_HotTrack)
                this.Invalidate();
            base.OnMouseMove(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            _IsMouseOver = false;
            if (_HotTrack)
                this.Invalidate();
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// Focus alone switches the border to the hot or error colour, so gaining or losing it
        /// needs a repaint.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            if (_HotTrack)
                this.Invalidate();
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            if (_HotTrack)
                this.Invalidate();
            base.OnLostFocus(e);
        }

        protected override void WndProc(ref Message m)
        {
            // The base runs first so the native drawing is finished and the border below is
            // painted over it, not under it.
            base.WndProc(ref m);
            if (m.Msg == 0xf || m.Msg == 0x133)
            {
                IntPtr hDC = GetWindowDC(m.HWnd);//获取TextBox指针

                // A zero DC means none could be obtained; nothing is drawn and the message result
                // stays as the base set it.
                if (hDC.ToInt32() == 0)
                {
                    return;//如果错误发生，返回，继续系统的处理
                }
                if (this.BorderStyle == BorderStyle.FixedSingle)
                {
                    Pen pen = new Pen(_BorderColor, 1);
                    // Focused wins over hovered, and within either, Errord picks ErrorColor over
                    // HotColor; with neither, the pen stays BorderColor. For example, Errord true,
                    // unfocused and pointer outside gives BorderColor.
                    if (_HotTrack)
                    {
                        if (this.Focused)
                        {
                            if (Errord)
                                pen.Color = _ErrorColor;
                            else
                                pen.Color = _HotColor;
                        }
                        else
                        {
                            if (_IsMouseOver)
                            {
                                if (Errord)
                                    pen.Color = _ErrorColor;
                                else
                                    pen.Color = _HotColor;
                            }
                            else
                            {
                                pen.Color = _BorderColor;
                            }
                        }
                    }
                    Graphics g = Graphics.FromHdc(hDC);
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // Width - 1 and Height - 1 keep the right and bottom edges inside the window,
                    // since DrawRectangle covers one pixel past the given size; a 173 by 25 box
                    // gets a rectangle from 0,0 to 172,24.
                    g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                    g.Dispose();
                    pen.Dispose();
                }
                m.Result = IntPtr.Zero;   //处理完毕，不需要内部的处理
                // Released on every path that obtained a DC, whether or not a border was drawn.
                ReleaseDC(m.HWnd, hDC);//释放TextBox边框DC
            }
        }
        #endregion
    }
}
