/*
 * Shows a manually positioned tip window that hides itself about two seconds after each time it
 * becomes visible, using a one-second timer and a tick counter. Becoming visible again restarts
 * the count. Mouse enter and leave track hover, so that when a subclass sets NotHideMouseHover,
 * hiding waits until the pointer has left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using Zenvitor.ZenbeVex.BaseForms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// 自动隐藏tip窗体，例如单击OnlyMe界面，<br />
    /// 打开并激活圆圈菜单，过段时间后自动隐藏。
    /// </summary>
    public class AutoHideTipForm : DirectDrawForm
    {
        private int timerTickCount;
        private bool mouseIsHover;
        private IContainer components;
        private Timer timer;

        /// <summary>
        /// When true, a due hide is put off while the pointer is over the form; the timer keeps
        /// ticking and hides on the first tick after the mouse leaves.
        /// </summary>
        protected bool NotHideMouseHover { get; set; }

        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_APPWINDOW = 0x40000;
                const int WS_EX_TOOLWINDOW = 0x80;

                var result = base.CreateParams;

                // Dropping the app-window style and adding the tool-window style keeps the tip off
                // the taskbar.
                result.ExStyle = result.ExStyle & ~WS_EX_APPWINDOW;
                result.ExStyle = result.ExStyle | WS_EX_TOOLWINDOW;

                return result;
            }
        }

        public AutoHideTipForm()
        {
            InitializeComponent();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                StartAutoHideTimer();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            this.mouseIsHover = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.mouseIsHover = false;
        }

        private void StartAutoHideTimer()
        {
            timer.Stop();
            timerTickCount = 0;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timerTickCount ++;
            // With the 1000 ms interval, the second tick comes about two seconds after the timer
            // starts.
            if (timerTickCount >= 2)
            {
                if (!NotHideMouseHover || !this.mouseIsHover)
                {
                    timer.Stop();
                    this.Hide();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            // 
            // AutoHideTipForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(284, 261);
            this.Name = "AutoHideTipForm";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "AutoHideTipForm";
            this.ResumeLayout(false);
        }
    }
}
