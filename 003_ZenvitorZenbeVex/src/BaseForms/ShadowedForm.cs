/*
 * Gives borderless BaseForm windows a system-drawn drop shadow by adding a class style when the
 * window is created; the rest of BaseForm's behaviour, such as DisableUserClose and the centring
 * helpers, passes through unchanged.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.BaseForms
{
    /// <summary>
    /// A borderless BaseForm that the system draws a drop shadow under.
    /// </summary>
    public class ShadowedForm : BaseForm
    {
        private const int CS_DROPSHADOW = 0x00020000;

        public ShadowedForm()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The flag is added on top of whatever BaseForm returns, so the tool-window style
                // set there stays in place.
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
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

        #endregion Designer stuff
    }
}
