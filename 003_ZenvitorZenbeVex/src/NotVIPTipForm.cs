/*
 * Shows a popup telling the user that a feature is for members only, with one button to continue
 * and one to buy membership. WarnTrial is the only public way to create it, and it keeps at most
 * one open in a static field. It shows the popup modelessly and topmost when there is no usable
 * caller, or as a modal dialog over a visible caller. OnLanguageChanged fills the texts by tipType
 * and then calls LoadingLocation, which lays the controls out from their measured sizes, so texts
 * must be set before layout runs. Each button logs a tracking event, then closes the popup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Controls;
using System.Collections.Generic;

namespace Zenvitor.ZenbeVex
{
    public class NotVIPTipForm : PopupForm
    {
        /// <summary>
        /// The one open tip; a second WarnTrial call while it is set only activates it. It is
        /// cleared after a modal dialog returns, or in OnClosed for the modeless case.
        /// </summary>
        static NotVIPTipForm instance;
        /// <summary>
        /// Holds a NotVipWarnFunc value cast to int. A value matching none of the four handled
        /// cases leaves lblOrdinary with its designer text and eventAction null.
        /// </summary>
        int tipType;
        /// <summary>
        /// True when shown with Show rather than ShowDialog; this tells OnClosed that it must clear
        /// the static instance itself.
        /// </summary>
        bool AsModelessInstance { get; set; }

        /// <summary>
        /// Tracking action picked by tipType; the button handlers log nothing while it is null or
        /// empty.
        /// </summary>
        string eventAction;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox picTip;
        private System.Windows.Forms.Label lblIgnore;
        private System.Windows.Forms.Label lblOrdinary;
        private System.Windows.Forms.Label lblMembers;
        private System.Windows.Forms.PictureBox picVIP;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnBuyVip;
        private Zenvitor.ZenbeVex.Controls.RoundButton btnContinue;

        /// <summary>
        /// Private, so instances in this class come only from WarnTrial.
        /// </summary>
        NotVIPTipForm()
        {
            InitializeComponent();
            HideCloseButton = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            // Uses the same owner test as WarnTrial: with no visible, non-minimized owner, the
            // form centers on the screen instead of over the owner.
            if (Owner == null || !Owner.Visible || Owner.WindowState == FormWindowState.Minimized)
            {
                CenterToCurScreen();
            }
            else
            {
                CenterToMyParent();
            }
            // Re-centers the labels and buttons whenever Width changes, since every position in
            // LoadingLocation is computed from it.
            this.SizeChanged += (sender, args) =>
            {
                LoadingLocation();
            };
        }

        /// <summary>
        /// 提示功能仅限会员使用
        /// </summary>
        public static void WarnTrial(Form caller, int buttonIndex)
        {
            if (instance != null)
            {
                instance.Activate();
                return;
            }

            instance = new NotVIPTipForm();
            instance.Owner = caller;
            instance.tipType = buttonIndex;

            // Texts are set first and fonts second. The larger bold font resizes the AutoSize
            // labels, so LoadingLocation runs again to center them on their final widths.
            instance.OnLanguageChanged();
            instance.LoadVisualStyles();
            instance.LoadingLocation();

            // With no visible, non-minimized caller there is nothing to center over, so the tip is
            // shown on its own, centered on the screen and topmost.
            if (instance.Owner == null || !instance.Owner.Visible || instance.Owner.WindowState == FormWindowState.Minimized)
            {
                instance.StartPosition = FormStartPosition.CenterScreen;
                instance.TopMost = true;
                instance.AsModelessInstance = true;
                instance.Show();
            }
            else
            {
                instance.AsModelessInstance = false;
                // ShowDialog blocks until the form closes; the form is then disposed and cleared
                // here, because OnClosed clears only the modeless instance.
                instance.ShowDialog();
                instance.Dispose();
                instance = null;
            }
        }

        void LoadVisualStyles()
        {
            lblMembers.Font = lblIgnore.Font = lblOrdinary.Font = Fonts.Font16Bold;
            picVIP.Image = ResMgr.Table.SmallVIP;
            picTip.Image = ResMgr.Table.Prompt;
            btnContinue.HPadding = btnBuyVip.HPadding = DpiHelper.GetScaledValue(16, ScaleXY.X);
        }

        void OnLanguageChanged()
        {
            if (tipType == (int)NotVipWarnFunc.FullScreen)
            {
                lblOrdinary.Text = LangEx.Get("NoVipTip1");
                eventAction = "expose_toolBar_vipNotify_fullScreen";
            }
            else if (tipType == (int)NotVipWarnFunc.Record)
            {
                lblOrdinary.Text = LangEx.Get("NoVipTip2");
                eventAction = "expose_toolBar_vipNotify_record";
            }
            else if (tipType == (int)NotVipWarnFunc.WhiteBoard)
            {
                lblOrdinary.Text = LangEx.Get("NoVipTip3");
                eventAction = "expose_toolBar_vipNotify_whiteBoard";
            }
            else if (tipType == (int)NotVipWarnFunc.MobileKeyBoard)
            {
                lblOrdinary.Text = LangEx.Get("NoVipTip4");
                eventAction = "expose_toolBar_vipNotify_gameKeyBoard";
            }
            lblMembers.Text = LangEx.Get("NoVipTip5");
            lblIgnore.Text = LangEx.Get("NoVipTip6");

            // Record gets its own continue-button text; every other type shares one.
            if (tipType == (int)NotVipWarnFunc.Record)
            {
                btnContinue.TextStr = LangEx.Get("NoVipTip8");
            }
            else
            {
                btnContinue.TextStr = LangEx.Get("NoVipTip7");
            }
            btnBuyVip.TextStr = LangEx.Get("NoVipTip9");
            LoadingLocation();
        }

        void LoadingLocation()
        {
            // A height of 0 in MaximumSize leaves the height unbounded, so the AutoSize message
            // wraps at 284 scaled pixels and grows downward. The row below is placed from its
            // Bottom.
            lblOrdinary.MaximumSize = DpiHelper.GetScaledSize(284, 0);
            lblOrdinary.Left = (Width - lblOrdinary.Width) / 2;
            lblMembers.Top = lblIgnore.Top = lblOrdinary.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            // Bottom-aligns the VIP icon with the member label.
            picVIP.Top = lblMembers.Bottom - picVIP.Height;
            int interval = DpiHelper.GetScaledValue(0, ScaleXY.X);
            // The icon and both labels are centered as one row. For example, picVIP 24, lblMembers
            // 131 and lblIgnore 149 wide with interval 0 add up to 304, so on a 324-wide form
            // picVIP.Left is 10.
            int firstAllWidth = picVIP.Width + interval + lblMembers.Width + interval + lblIgnore.Width;
            picVIP.Left = (Width - firstAllWidth) / 2;
            lblMembers.Left = picVIP.Right + interval;
            lblIgnore.Left = lblMembers.Right + interval;
            btnContinue.UpdateWidth();
            btnBuyVip.UpdateWidth();
            // Both buttons take the wider of their natural widths so they match.
            btnBuyVip.Width = btnContinue.Width = Math.Max(btnContinue.Width, btnBuyVip.Width);
            // The spare width is split in three, and the buttons sit either side of the center
            // with that third as the gap. With Width 324 and two 94-wide buttons, interval is 45,
            // btnContinue.Left is 162 - 22 - 94 = 46 and btnBuyVip.Left is 162 + 22 = 184.
            interval = (Width - btnContinue.Width - btnBuyVip.Width) / 3;
            btnContinue.Left = Width / 2 - interval / 2 - btnContinue.Width;
            btnBuyVip.Left = Width / 2 + interval / 2;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Only the modeless path clears the static here. The instance == this check stops an
            // older form from clearing a newer one.
            if (AsModelessInstance && instance == this)
            {
                instance = null;
            }
        }

        void btnContinue_RegionClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(eventAction))
            {
                BehaviorData.AddEvent(eventAction, new Dictionary<string, string>() { { "trial", "1" } });
            }
            DoClose();
        }

        void btnBuyVip_RegionClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(eventAction))
            {
                BehaviorData.AddEvent(eventAction, new Dictionary<string, string>() { { "buy", "1" } });
            }
            // Hides the tip before opening the purchase page for the owner, then closes it.
            Hide();
            Account.PurchaseInSoftware(Owner, (int)AccountPage.CheckOut);
            DoClose();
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
            this.picTip = new System.Windows.Forms.PictureBox();
            this.lblIgnore = new System.Windows.Forms.Label();
            this.lblOrdinary = new System.Windows.Forms.Label();
            this.lblMembers = new System.Windows.Forms.Label();
            this.picVIP = new System.Windows.Forms.PictureBox();
            this.btnBuyVip = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.btnContinue = new Zenvitor.ZenbeVex.Controls.RoundButton();
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVIP)).BeginInit();
            this.SuspendLayout();
            // 
            // picTip
            // 
            this.picTip.Location = new System.Drawing.Point(145, 40);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(34, 34);
            this.picTip.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picTip.TabIndex = 27;
            this.picTip.TabStop = false;
            // 
            // lblIgnore
            // 
            this.lblIgnore.AutoSize = true;
            this.lblIgnore.ForeColor = System.Drawing.Color.FromArgb(187, 187, 187);
            this.lblIgnore.Location = new System.Drawing.Point(170, 151);
            this.lblIgnore.Name = "lblIgnore";
            this.lblIgnore.Size = new System.Drawing.Size(149, 12);
            this.lblIgnore.TabIndex = 26;
            this.lblIgnore.Text = "There is no limit on the";
            // 
            // lblOrdinary
            // 
            this.lblOrdinary.AutoSize = true;
            this.lblOrdinary.Location = new System.Drawing.Point(105, 96);
            this.lblOrdinary.Name = "lblOrdinary";
            this.lblOrdinary.Size = new System.Drawing.Size(101, 12);
            this.lblOrdinary.TabIndex = 25;
            this.lblOrdinary.Text = "The average user";
            this.lblOrdinary.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblMembers
            // 
            this.lblMembers.AutoSize = true;
            this.lblMembers.ForeColor = System.Drawing.Color.FromArgb(240, 142, 47);
            this.lblMembers.Location = new System.Drawing.Point(38, 151);
            this.lblMembers.Name = "lblMembers";
            this.lblMembers.Size = new System.Drawing.Size(131, 12);
            this.lblMembers.TabIndex = 24;
            this.lblMembers.Text = "Opening of the member";
            // 
            // picVIP
            // 
            this.picVIP.Location = new System.Drawing.Point(12, 143);
            this.picVIP.Name = "picVIP";
            this.picVIP.Size = new System.Drawing.Size(24, 20);
            this.picVIP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picVIP.TabIndex = 23;
            this.picVIP.TabStop = false;
            // 
            // btnBuyVip
            // 
            this.btnBuyVip.AutoWidth = false;
            this.btnBuyVip.BackColor = System.Drawing.Color.Transparent;
            this.btnBuyVip.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidOrange;
            this.btnBuyVip.CustomFont = false;
            this.btnBuyVip.DownImage = null;
            this.btnBuyVip.Font = new System.Drawing.Font("Arial", 9F);
            this.btnBuyVip.HoverImage = null;
            this.btnBuyVip.HPadding = 30;
            this.btnBuyVip.ImageSize = new System.Drawing.Size(0, 0);
            this.btnBuyVip.Location = new System.Drawing.Point(172, 200);
            this.btnBuyVip.Name = "btnBuyVip";
            this.btnBuyVip.NormalImage = null;
            this.btnBuyVip.Size = new System.Drawing.Size(94, 30);
            this.btnBuyVip.TabIndex = 22;
            this.btnBuyVip.TextStr = "Buy Vip";
            this.btnBuyVip.RegionClick += new System.EventHandler(this.btnBuyVip_RegionClick);
            // 
            // btnContinue
            // 
            this.btnContinue.AutoWidth = false;
            this.btnContinue.BackColor = System.Drawing.Color.Transparent;
            this.btnContinue.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidBlue;
            this.btnContinue.CustomFont = false;
            this.btnContinue.DownImage = null;
            this.btnContinue.Font = new System.Drawing.Font("Arial", 9F);
            this.btnContinue.HoverImage = null;
            this.btnContinue.HPadding = 30;
            this.btnContinue.ImageSize = new System.Drawing.Size(0, 0);
            this.btnContinue.Location = new System.Drawing.Point(36, 200);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.NormalImage = null;
            this.btnContinue.Size = new System.Drawing.Size(94, 30);
            this.btnContinue.TabIndex = 21;
            this.btnContinue.TextStr = "Continue";
            this.btnContinue.RegionClick += new System.EventHandler(this.btnContinue_RegionClick);
            // 
            // NotVIPTipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(324, 264);
            this.Controls.Add(this.picTip);
            this.Controls.Add(this.lblIgnore);
            this.Controls.Add(this.lblOrdinary);
            this.Controls.Add(this.lblMembers);
            this.Controls.Add(this.picVIP);
            this.Controls.Add(this.btnBuyVip);
            this.Controls.Add(this.btnContinue);
            this.Name = "NotVIPTipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.picTip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVIP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
