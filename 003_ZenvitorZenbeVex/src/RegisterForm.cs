/*
 * A modal registration dialog that is created only through the static ShowForm, which disposes it
 * once ShowDialog returns. The constructor fills the localised texts and the current licence
 * status. Clicking register trims both boxes. An empty code just moves focus to the code box.
 * Otherwise the user and code go to RegisterMgr.Register: success refreshes the status, shows a
 * message and closes the dialog, while failure shows an error and leaves it open for another try.
 * The buy button only opens a URL.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
    /// <summary>
    /// The reseller edition's (App.IsGing) registration dialog: shows whether this copy is
    /// registered, takes a licence code for RegisterMgr.Register and links to the reseller's shop.
    /// </summary>
    public class RegisterForm : RegisterBaseForm
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox picLogo;
        private Label lblStatus;
        private Label lblUser;
        private TextBox txtUser;
        private Label lblCode;
        private TextBox txtCode;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnRegister;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnBuy;

        /// <summary>
        /// The using block disposes the form after ShowDialog returns, however the dialog was
        /// closed.
        /// </summary>
        public static void ShowForm(IWin32Window owner)
        {
            using (var form = new RegisterForm())
            {
                form.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Private, so ShowForm is the only way to open this dialog.
        /// </summary>
        private RegisterForm()
        {
            InitializeComponent();
            picLogo.Image = ResMgr.Table.RegisterLogo;
            Text = LangEx.Get("Register");
            lblUser.Text = LangEx.Get("RegisterUser");
            lblCode.Text = LangEx.Get("RegisterCode");
            btnRegister.TextStr = LangEx.Get("Register");
            btnBuy.TextStr = LangEx.Get("NoVipTip9");
            // The status is read here and refreshed again only after a successful registration.
            UpdateStatus();
        }

        protected override Image IconImage => ResMgr.Table.RegisterIcon;

        private void UpdateStatus()
        {
            lblStatus.Text = LangEx.Get(RegisterMgr.IsLicenseRegistered ? "Registered" : "Unregistered");
        }

        private void btnRegister_RegionClick(object sender, EventArgs e)
        {
            // The user name may be empty, since only the code is required; a code of only spaces
            // trims to empty and counts as missing.
            string user = txtUser.Text.Trim();
            string code = txtCode.Text.Trim();
            if (code.Length == 0)
            {
                txtCode.Focus();
                return;
            }
            if (RegisterMgr.Register(user, code))
            {
                // The status label is updated before the success message, so it already reads
                // registered behind the message box.
                UpdateStatus();
                MessageBoxForm.Show(this, LangEx.Get("RegisterSuccess"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DoClose();
            }
            else
            {
                MessageBoxForm.Show(this, LangEx.Get("RegisterFailed"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnBuy_RegionClick(object sender, EventArgs e)
        {
            FileManager.OpenUrl(Urls.Ging);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout at 96 DPI; AutoScaleMode.Dpi scales it on other DPI settings, and the
        /// tab order runs user, code, register, buy.
        /// </summary>
        private void InitializeComponent()
        {
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnRegister = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnBuy = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(30, 62);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(48, 48);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(92, 78);
            this.lblStatus.Name = "lblStatus";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(30, 128);
            this.lblUser.Name = "lblUser";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(140, 124);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(230, 21);
            this.txtUser.TabIndex = 0;
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new System.Drawing.Point(30, 164);
            this.lblCode.Name = "lblCode";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(140, 160);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(230, 21);
            this.txtCode.TabIndex = 1;
            // 
            // btnRegister
            // 
            this.btnRegister.AutoWidth = false;
            this.btnRegister.BackColor = System.Drawing.Color.Transparent;
            this.btnRegister.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidBlue;
            this.btnRegister.Location = new System.Drawing.Point(60, 206);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(120, 32);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.RegionClick += new System.EventHandler(this.btnRegister_RegionClick);
            // 
            // btnBuy
            // 
            this.btnBuy.AutoWidth = false;
            this.btnBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnBuy.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidOrange;
            this.btnBuy.Location = new System.Drawing.Point(222, 206);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(120, 32);
            this.btnBuy.TabIndex = 3;
            this.btnBuy.RegionClick += new System.EventHandler(this.btnBuy_RegionClick);
            // 
            // RegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(402, 262);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.picLogo);
            this.Name = "RegisterForm";
            this.ShowTitle = true;
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
