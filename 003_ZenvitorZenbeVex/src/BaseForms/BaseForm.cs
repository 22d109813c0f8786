using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.BaseForms
{
    /// <summary>
    /// Base of the program's borderless forms. While DisableUserClose is set, the close the user asks
    /// for through the system menu (close box, Alt+F4) is ignored; the program still closes the
    /// form with Close or DoClose.
    /// </summary>
    public class BaseForm : Form
    {
        private const int WS_EX_TOOLWINDOW = 0x80;

        private bool toolTipStyle;

        public BaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Ignores the system close command (close box, Alt+F4).
        /// </summary>
        [DefaultValue(false)]
        public bool DisableUserClose { get; set; }

        /// <summary>
        /// Set by DoClose: the close was asked for by the program, not refused by DisableUserClose.
        /// </summary>
        [Browsable(false)]
        public bool UserClosingForm { get; private set; }

        /// <summary>
        /// Closes the form as asked by the program; subclasses that keep themselves open on Close
        /// (MirrorContentForm) let this one through.
        /// </summary>
        public void DoClose()
        {
            UserClosingForm = true;
            Close();
        }

        /// <summary>
        /// Gives the window the tool-window style: no taskbar button and no Alt+Tab entry.
        /// </summary>
        public void SetToolTipFormStyle()
        {
            if (!toolTipStyle)
            {
                toolTipStyle = true;
                if (IsHandleCreated)
                {
                    UpdateStyles();
                }
            }
        }

        /// <summary>
        /// Centres the form in the working area of the screen under the cursor.
        /// </summary>
        public void CenterToCurScreen()
        {
            Rectangle area = Screen.FromPoint(Cursor.Position).WorkingArea;
            Location = new Point(area.Left + (area.Width - Width) / 2, area.Top + (area.Height - Height) / 2);
        }

        /// <summary>
        /// Centres the form on its owner, kept inside the owner's screen.
        /// </summary>
        public void CenterToMyParent()
        {
            Rectangle ob = Owner.Bounds;
            Rectangle area = Screen.FromControl(Owner).WorkingArea;
            int x = ob.Left + (ob.Width - Width) / 2;
            int y = ob.Top + (ob.Height - Height) / 2;
            x = System.Math.Max(area.Left, System.Math.Min(x, area.Right - Width));
            y = System.Math.Max(area.Top, System.Math.Min(y, area.Bottom - Height));
            Location = new Point(x, y);
        }

        /// <summary>
        /// Masks the form while a modal dialog of it is open; MirrorContentForm masks its panels.
        /// </summary>
        public virtual void ShowDisableMask(bool show)
        {
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (toolTipStyle)
                {
                    cp.ExStyle |= WS_EX_TOOLWINDOW;
                }
                return cp;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMAND with SC_CLOSE
            if (DisableUserClose && m.Msg == 0x0112 && ((int)m.WParam & 0xFFF0) == 0xF060)
            {
                return;
            }
            base.WndProc(ref m);
        }

        #region Designer stuff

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
            // BaseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "BaseForm";
            this.Text = "BaseForm";
            this.ResumeLayout(false);
        }

        #endregion Designer stuff
    }
}
