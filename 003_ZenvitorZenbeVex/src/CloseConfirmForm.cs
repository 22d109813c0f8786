/*
 * Loads the radio buttons from the stored close action. Only the OK handler writes settings back,
 * and both buttons finish by setting DialogResult.
 */
using System;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// Asked when the last mirror window is closed: minimise to the tray or exit. OK stores the
    /// choice in AppSettings.WindowCloseAction (0 hide, 1 exit) and, with "don't ask again" ticked,
    /// turns AppSettings.WindowCloseConfirm off. Cancel changes nothing.
    /// </summary>
    public class CloseConfirmForm : PopupForm
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblTitle;
        private RadioButton rdoMinimize;
        private RadioButton rdoExit;
        private CheckBox chkDontAsk;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnOk;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnCancel;

        public CloseConfirmForm()
        {
            InitializeComponent();
            lblTitle.Font = Fonts.Font16Bold;
            rdoMinimize.Font = rdoExit.Font = chkDontAsk.Font = Fonts.Font12;
            lblTitle.Text = LangEx.Get("CloseConfirmTitle");
            rdoMinimize.Text = LangEx.Get("MinimizeToTray");
            rdoExit.Text = LangEx.Get("ExitProgram");
            chkDontAsk.Text = LangEx.Get("DontShowAgain");
            btnOk.TextStr = LangEx.Get("OK");
            btnCancel.TextStr = LangEx.Get("Cancel");

            // Only a stored 1 selects exit; 0 or any other value falls back to minimise, and
            // setting both buttons keeps exactly one of them checked.
            rdoExit.Checked = AppSettings.WindowCloseAction == 1;
            rdoMinimize.Checked = !rdoExit.Checked;
        }

        private void btnOk_RegionClick(object sender, EventArgs e)
        {
            AppSettings.WindowCloseAction = rdoExit.Checked ? 1 : 0;
            // An unticked box leaves WindowCloseConfirm as it was, so this dialog can only switch
            // the confirmation off, never back on.
            if (chkDontAsk.Checked)
            {
                AppSettings.WindowCloseConfirm = false;
            }
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_RegionClick(object sender, EventArgs e)
        {
            // No setting is written here, so the stored action and confirmation stay as they were
            // before the dialog opened.
            DialogResult = DialogResult.Cancel;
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.rdoMinimize = new System.Windows.Forms.RadioButton();
            this.rdoExit = new System.Windows.Forms.RadioButton();
            this.chkDontAsk = new System.Windows.Forms.CheckBox();
            this.btnOk = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnCancel = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(40, 44);
            this.lblTitle.Name = "lblTitle";
            // 
            // rdoMinimize
            // 
            this.rdoMinimize.AutoSize = true;
            this.rdoMinimize.BackColor = System.Drawing.Color.Transparent;
            this.rdoMinimize.Location = new System.Drawing.Point(44, 86);
            this.rdoMinimize.Name = "rdoMinimize";
            this.rdoMinimize.UseVisualStyleBackColor = false;
            // 
            // rdoExit
            // 
            this.rdoExit.AutoSize = true;
            this.rdoExit.BackColor = System.Drawing.Color.Transparent;
            this.rdoExit.Location = new System.Drawing.Point(44, 116);
            this.rdoExit.Name = "rdoExit";
            this.rdoExit.UseVisualStyleBackColor = false;
            // 
            // chkDontAsk
            // 
            this.chkDontAsk.AutoSize = true;
            this.chkDontAsk.BackColor = System.Drawing.Color.Transparent;
            this.chkDontAsk.Location = new System.Drawing.Point(44, 156);
            this.chkDontAsk.Name = "chkDontAsk";
            this.chkDontAsk.UseVisualStyleBackColor = false;
            // 
            // btnOk
            // 
            this.btnOk.AutoWidth = false;
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidBlue;
            this.btnOk.Location = new System.Drawing.Point(44, 200);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 32);
            this.btnOk.RegionClick += new System.EventHandler(this.btnOk_RegionClick);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoWidth = false;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.HollowedGray;
            this.btnCancel.Location = new System.Drawing.Point(180, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 32);
            this.btnCancel.RegionClick += new System.EventHandler(this.btnCancel_RegionClick);
            // 
            // CloseConfirmForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(324, 260);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.chkDontAsk);
            this.Controls.Add(this.rdoExit);
            this.Controls.Add(this.rdoMinimize);
            this.Controls.Add(this.lblTitle);
            this.Name = "CloseConfirmForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
