/*
 * A borderless form derived from BaseForm that can be shown without taking focus. CreateParams
 * gives its window the no-activate, tool-window and topmost extended styles when the handle is
 * created, and ShowNoActive sets the owner before showing the window through ShowWindow.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.BaseForms
{
    public class NoActiveForm : BaseForm
    {

        public NoActiveForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示窗体但不激活
        /// </summary>
        /// <param name="owner">显示在此窗体的前方</param>
        public void ShowNoActive(Form owner = null)
        {
            this.Owner = owner;//设置前方窗体
            Win32.ShowWindow(this.Handle, 4); // SW_SHOWNOACTIVATE
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // The extended style is assigned rather than OR-ed in, so any extended bits set by
                // base.CreateParams are replaced.
                CreateParams cp = base.CreateParams;
                // WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST
                cp.ExStyle = 0x08000000 | 0x80 | 0x8;
                return cp;
            }
        }


        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShadowedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ShadowedForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ShadowedForm";
            this.ResumeLayout(false);

        }
    }
}
