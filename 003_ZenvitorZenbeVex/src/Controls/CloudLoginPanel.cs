/*
 * Shows a centered picture, a caption and a round-ended login button, and raises LoginHandle when
 * the button is clicked. Two public entry points set different localized texts: OnLanguageChanged
 * (used at load and by UpdateLanguage) sets the "LoginAndCloudScreen" texts, while
 * UpdateLoginLanguage sets the "BindAndCloudScreen" texts. Both finish with UpdateLayout, because
 * the auto-sized caption changes width and height with its text. After load, every size change
 * re-runs the same layout.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls
{
    public class CloudLoginPanel : UserControl
    {
        #region member variable

        private System.Windows.Forms.Label lblLoginCloud;
        private RoundButton btnLogin;
        private PictureBox picUserPhoto;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Raised with the button, not the panel, as sender, and with empty event args.
        /// </summary>
        public event EventHandler LoginHandle;

        #endregion

        #region life cycle

        public CloudLoginPanel()
        {
            InitializeComponent();
            LoadVisualStyle();
        }

        //override
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            SizeChanged += (a, d) => UpdateLayout();
            // Half the height makes both ends fully round; the radius is taken once at load, so a
            // later height change keeps the old radius.
            btnLogin.SetRadius(btnLogin.Height / 2f);
        }

        #endregion

        #region public method

        public void UpdateLanguage()
        {
            OnLanguageChanged();
        }

        public void UpdateLoginLanguage()
        {
            lblLoginCloud.Text = LangEx.Get("BindAndCloudScreen");
            btnLogin.TextStr = LangEx.Get("LoginBindNow");
            UpdateLayout();
        }

        #endregion

        #region private method

        //init ui style
        private void LoadVisualStyle()
        {
            SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
            lblLoginCloud.Font = Fonts.Font14Bold;
            lblLoginCloud.ForeColor = Color.Black;
            btnLogin.Font = Fonts.Font14;
            picUserPhoto.Image = ResMgr.Table.CloudAccountHover;
            // A zero height means no height limit; an auto-sized label with a maximum width wraps
            // long text onto more lines instead of growing wider than 285 scaled pixels.
            lblLoginCloud.MaximumSize = DpiHelper.GetScaledSize(285, 0);
        }

        //login
        private void btnLogin_RegionClick(object sender, EventArgs e)
        {
            LoginHandle?.Invoke(sender, EventArgs.Empty);
        }

        private void UpdateLayout()
        {
            SuspendLayout();
            // Centers horizontally; for example, a width of 221 and a 64-pixel picture give a left
            // of (221 - 64) / 2 = 78.
            picUserPhoto.Left = (Width - picUserPhoto.Width) / 2;
            lblLoginCloud.Left = (Width - lblLoginCloud.Width) / 2;
            // The steps must run in this order: the caption's top depends on the picture's bottom,
            // and the button's top depends on the caption's bottom.
            lblLoginCloud.Top = picUserPhoto.Bottom + DpiHelper.GetScaledValue(32, ScaleXY.Y);
            btnLogin.Left = DpiHelper.GetScaledValue(52, ScaleXY.X);
            // Equal margins on both sides; at 100% scaling, a width of 221 gives 221 - 2 * 52 =
            // 117.
            btnLogin.Width = Width - btnLogin.Left * 2;
            btnLogin.Top = lblLoginCloud.Bottom + DpiHelper.GetScaledValue(32, ScaleXY.Y);
            ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            lblLoginCloud.Text = LangEx.Get("LoginAndCloudScreen");
            btnLogin.TextStr = LangEx.Get("Login");

            UpdateLayout();
        }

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
            this.lblLoginCloud = new System.Windows.Forms.Label();
            this.picUserPhoto = new System.Windows.Forms.PictureBox();
            this.btnLogin = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picUserPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLoginCloud
            // 
            this.lblLoginCloud.AutoSize = true;
            this.lblLoginCloud.Location = new System.Drawing.Point(43, 94);
            this.lblLoginCloud.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLoginCloud.Name = "lblLoginCloud";
            this.lblLoginCloud.Size = new System.Drawing.Size(137, 12);
            this.lblLoginCloud.TabIndex = 0;
            this.lblLoginCloud.Text = "login and Cloud Screen";
            // 
            // picUserPhoto
            // 
            this.picUserPhoto.Location = new System.Drawing.Point(67, 8);
            this.picUserPhoto.Margin = new System.Windows.Forms.Padding(2);
            this.picUserPhoto.Name = "picUserPhoto";
            this.picUserPhoto.Size = new System.Drawing.Size(64, 64);
            this.picUserPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picUserPhoto.TabIndex = 2;
            this.picUserPhoto.TabStop = false;
            // 
            // btnLogin
            // 
            this.btnLogin.AutoWidth = false;
            this.btnLogin.BackColor = System.Drawing.Color.Transparent;
            this.btnLogin.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnLogin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnLogin.CustomFont = false;
            this.btnLogin.DownImage = null;
            this.btnLogin.Font = new System.Drawing.Font("Arial", 9F);
            this.btnLogin.HoverImage = null;
            this.btnLogin.HPadding = 37;
            this.btnLogin.ImageSize = new System.Drawing.Size(0, 0);
            this.btnLogin.Location = new System.Drawing.Point(67, 133);
            this.btnLogin.Margin = new System.Windows.Forms.Padding(4);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.NormalImage = null;
            this.btnLogin.Size = new System.Drawing.Size(95, 32);
            this.btnLogin.TabIndex = 1;
            this.btnLogin.TextStr = "Login";
            this.btnLogin.RegionClick += new System.EventHandler(this.btnLogin_RegionClick);
            // 
            // CloudLoginPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.picUserPhoto);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.lblLoginCloud);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CloudLoginPanel";
            this.Size = new System.Drawing.Size(221, 189);
            ((System.ComponentModel.ISupportInitialize)(this.picUserPhoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
