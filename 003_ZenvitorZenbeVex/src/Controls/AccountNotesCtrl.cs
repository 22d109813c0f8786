/*
 * Shows an account-tier panel with a title, eleven feature notes each marked by a dot, platform
 * icons beside four notes, a sign-up/buy button and, for free accounts, a two-colour tip. Setting
 * State restyles dots, label colours and the button through OnStateChanged. OnLoad and UpdateTexts
 * load localized texts through OnLanguageChanged. Both paths end in UpdateLayout, which stacks the
 * notes, sizes the control within clamped bounds and places the button. Painting draws a stretched
 * shadow around the content unless the mouse is over the control, which a timer polls while
 * visible; button clicks are re-raised as ButtonClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.ZenbeVex.Properties;

namespace Zenvitor.ZenbeVex.Controls
{
    public class AccountNotesCtrl : UserControl
    {
        /// <summary>
        /// Image-side values are in source pixels and stay unscaled, while form-side values are
        /// DPI-scaled, so the shadow slices keep their artwork proportions at any scale.
        /// </summary>
        private static readonly int shadowImageVDiff = 32;
        private static readonly int shadowFormVDiff = DpiHelper.GetScaledValue(32, ScaleXY.Y);
        private static readonly Image shadowImage = Resources.account_notes_shadow;
        private static readonly Padding shadowImagePadding = new Padding(16, 0, 16, 36);
        private static readonly Padding shadowFormPadding = DpiHelper.GetScaledPadding(16, 0, 16, 36);
        /// <summary>
        /// Same grey as lblFreeVip's BackColor, so the tip blends into the painted content area.
        /// </summary>
        private static readonly Brush contentBackBrush = new SolidBrush(Color.FromArgb(250, 250, 250));
        /// <summary>
        /// The state field starts at Unknown, the zero value, so the first assignment of any other
        /// value triggers OnStateChanged; Unknown shows the "NONE" title like None but is styled
        /// like Free elsewhere.
        /// </summary>
        public enum AccState
        {
            Unknown,
            None,
            Free,
            VIP
        }

        #region 数值相关

        private AccState state;
        /// <summary>
        /// 账户状态
        /// </summary>
        public AccState State
        {
            get
            {
                return state;
            }
            set
            {
                // Assigning the current value is a no-op, so no restyle or relayout happens; note
                // texts are not reloaded here, so call UpdateTexts after changing State for them
                // to follow the new tier.
                if (state != value)
                {
                    state = value;
                    OnStateChanged();
                }
            }
        }

        private Color TitleColor
        {
            get
            {
                if (State == AccState.VIP)
                    return Color.FromArgb(240, 142, 47);
                if (State == AccState.Free)
                    return Color.FromArgb(34, 168, 255);
                return Color.FromArgb(102, 102, 102);
            }
        }

        private string TitleText
        {
            get
            {
                if (State == AccState.VIP)
                    return "VIP ACCOUNT";
                if (State == AccState.Free)
                    return "FREE ACCOUNT";
                return "NONE";
            }
        }

        private bool mouseIsHover;
        private bool MouseIsHover
        {
            get
            {
                return mouseIsHover;
            }
            set
            {
                // Only a real change repaints, so the timer polling every tick does not cause
                // constant redraws.
                if (mouseIsHover != value)
                {
                    mouseIsHover = value; 
                    Invalidate();
                }
            }
        }
        #endregion
        
        #region 一般方法和事件

        /// <summary>
        /// The empty delegate lets btnSignOrBuy_RegionClick raise the event without a null check.
        /// </summary>
        public event EventHandler ButtonClick = delegate { };

        #endregion

        #region 初始化（重载）方法

        public AccountNotesCtrl()
        {
            InitializeComponent();
            // Must follow InitializeComponent because it sets fonts, images and sizes on the
            // designer-created controls.
            LoadVisualStyles();
        }

        #endregion

        #region 其他重载方法

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // 加载多语言
            if (!DesignMode)
            {
                OnLanguageChanged();          
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Hover polling runs only while the control is visible, since hidden controls cannot
            // be hovered.
            if (Visible)
            {
                timer.Start();
            }
            else
            {
                timer.Stop();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Hovering hides the shadow, so the hover state shows as a flat panel.
            if (!MouseIsHover)
            {
                DrawShadow(e.Graphics);
            }
            
            var pad = shadowFormPadding;
            // Fills the content area inside the shadow margins; at 100% scale with Width 288 this
            // is x 16 to 272, with the bottom 36 pixels left for the shadow.
            e.Graphics.FillRectangle(contentBackBrush, pad.Left, 0, Width - pad.Horizontal, Height - pad.Vertical);

            using (Pen pen = new Pen(TitleColor))
            {
                // A one-pixel top rule in the tier colour spans the same width as the content
                // fill.
                e.Graphics.DrawLine(pen, shadowFormPadding.Left, 0, Width - shadowFormPadding.Right, 0);
            }
        }

        /// <summary>
        /// Cuts the shadow image into five slices: left and right columns stretched to the control
        /// height minus the corner height, two fixed-height bottom corners, and a bottom strip
        /// stretched across the width between the side paddings.
        /// </summary>
        private void DrawShadow(Graphics graphics)
        {
            var img = shadowImage;
            var formPad = shadowFormPadding;
            var imgPad = shadowImagePadding;
            var imgVDiff = shadowImageVDiff;
            var formVDiff = shadowFormVDiff;

            graphics.DrawImage(img,
                new Rectangle(0, 0, formPad.Left, Height - formVDiff),
                new Rectangle(0, 0, imgPad.Left, img.Height - imgVDiff),
                GraphicsUnit.Pixel);
            graphics.DrawImage(img, 
                new Rectangle(0, Height - formVDiff, formPad.Left, formVDiff),
                new Rectangle(0, img.Height - imgVDiff, imgPad.Left, imgVDiff),
                GraphicsUnit.Pixel);
            graphics.DrawImage(img, 
                new Rectangle(Width - formPad.Right, 0, formPad.Right, Height - formVDiff),
                new Rectangle(img.Width - imgPad.Right, 0, imgPad.Right, img.Height - imgVDiff),
                GraphicsUnit.Pixel);
            graphics.DrawImage(img, 
                new Rectangle(Width - formPad.Right, Height - formVDiff, formPad.Right, formVDiff),
                new Rectangle(img.Width - imgPad.Right, img.Height - imgVDiff, imgPad.Right, imgVDiff),
                GraphicsUnit.Pixel);
            graphics.DrawImage(img, 
                new Rectangle(formPad.Left, Height - formPad.Bottom, Width - formPad.Horizontal, formPad.Bottom),
                new Rectangle(imgPad.Left, img.Height - imgPad.Bottom, img.Width - imgPad.Horizontal, imgPad.Bottom),
                GraphicsUnit.Pixel);
        }

        #endregion

        #region 功能性方法

        #region 界面

        private void OnStateChanged()
        {
            // Both arrays follow the same order, so index i pairs note i+1 with its dot.
            var labels = new[] { lblNote1, lblNote2, lblNote3, lblNote4, lblNote5, lblNote6, lblNote7, lblNote8, lblNote9, lblNote10, lblNote11 };
            var dots = new[] { picDot1, picDot2, picDot3, picDot4, picDot5, picDot6, picDot7, picDot8, picDot9, picDot10, picDot11 };
            for (int i = 0; i < 11; i++)
            {
                // Notes 1–4 are always checked; notes 5–8 are greyed only for None; notes 9–11 are
                // checked only for VIP. For Free, notes 1–8 are dark with OK dots and 9–11 are
                // grey with NO dots.
                if (i < 4)
                {
                    dots[i].Image = ResMgr.Table.LoginTipDotOK;
                    labels[i].ForeColor = Color.FromArgb(51, 51, 51);
                }
                else if (i < 8)
                {
                    dots[i].Image = State == AccState.None ? ResMgr.Table.LoginTipDotNO : ResMgr.Table.LoginTipDotOK;
                    labels[i].ForeColor = State == AccState.None ? Color.FromArgb(187, 187, 187) : Color.FromArgb(51, 51, 51);
                }
                else
                {
                    dots[i].Image = State == AccState.VIP ? ResMgr.Table.LoginTipDotOK : ResMgr.Table.LoginTipDotNO;
                    labels[i].ForeColor = State == AccState.VIP ? Color.FromArgb(51, 51, 51) : Color.FromArgb(187, 187, 187);
                }
            }
            // The icons beside notes 7 and 8 switch to their NO variants only for None.
            picAoi7.Image = State == AccState.None ? ResMgr.Table.LoginTipAppleNO : ResMgr.Table.LoginTipAppleOK;
            picAoi8.Image = State == AccState.None ? ResMgr.Table.LoginTipAndroidNO : ResMgr.Table.LoginTipAndroidOK;

            picVIP.Visible = State == AccState.VIP;
            lblTitle.ForeColor = TitleColor;
            lblTitle.Text = TitleText;
            // The button shows for VIP, or for Free while not logged in; None and Unknown hide it.
            btnSignOrBuy.Visible = State == AccState.VIP || (State == AccState.Free && !Account.IsLogged);

            if (State == AccState.VIP)
            {
                btnSignOrBuy.ColorStyle = RoundButton.ButtonColorStyle.WhiteBlue;
            }
            else
            {
                btnSignOrBuy.ColorStyle = RoundButton.ButtonColorStyle.SolidLightBlue;
            }

            // The tip also needs App.ShowFreeVip, so it can be hidden even when the button shows.
            lblFreeVip.Visible = State == AccState.Free && !Account.IsLogged && App.ShowFreeVip;

            UpdateLayout(true);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Converts the client rectangle to screen coordinates to compare with the cursor; when
            // CanFocus is false, the control reports no hover and the shadow is drawn.
            MouseIsHover = CanFocus && new Rectangle(PointToScreen(ClientRectangle.Location), ClientRectangle.Size).Contains(Control.MousePosition);
        }

        private void btnSignOrBuy_RegionClick(object sender, EventArgs e)
        {
            ButtonClick(this, EventArgs.Empty);
        }

        private void LoadVisualStyles()
        { 
            lblTitle.Font = Fonts.Font18Bold;
            picVIP.Image = ResMgr.Table.LoginTipVIP;
            foreach (Label lbl in new[]{lblNote1, lblNote2, lblNote3, lblNote4, lblNote5, lblNote6, lblNote7, lblNote8, lblNote9, lblNote10, lblNote11 })            
	        {
	            // A zero height with a fixed width makes these auto-sized labels wrap at the
	            // scaled width instead of growing sideways, which is why UpdateLayout reads each
	            // label's Bottom.
	            lbl.MaximumSize = DpiHelper.GetScaledSize(232, 0);
	        }
            
            // The icons beside notes 2 and 3 are the same in every state; only those beside notes
            // 7 and 8 change in OnStateChanged.
            picAoi2.Image = picAoi3.Image = ResMgr.Table.LoginTipAndroidOK;
        }

        /// <summary>
        /// 调整 UI
        /// </summary>
        /// <param name="updateFormSize">是否调整窗体大小</param>
        private void UpdateLayout(bool updateFormSize)
        {
            SuspendLayout();

            if (State == AccState.VIP)
            {
                // For VIP the badge and title are centred together as one pair, with the title
                // placed right after the badge.
                picVIP.Left = (Width - picVIP.Width - lblTitle.Width) / 2;
                lblTitle.Left = picVIP.Right;
            }
            else
            {
                lblTitle.Left = (Width - lblTitle.Width) / 2;
            }

            int maxWidth = 0;           // 记录文本的最大长度

            // 调整引导点的位置
            var unit = DpiHelper.GetScaledSize(4, 4);
            int dotX = DpiHelper.GetScaledValue(36, ScaleXY.X);

            // The notes start 80 scaled pixels down, below the title.
            int y = DpiHelper.GetScaledValue(80, ScaleXY.Y);
            var dots = new Control[] { picDot1, picDot2, picDot3, picDot4, picDot5, picDot6, picDot7, picDot8, picDot9, picDot10, picDot11 };
            var labels = new Control[] { lblNote1, lblNote2, lblNote3, lblNote4, lblNote5, lblNote6, lblNote7, lblNote8, lblNote9, lblNote10, lblNote11 };
            for (int i = 0; i < 11; i++)
            {
                labels[i].Top = y;
                dots[i].Size = unit;
                dots[i].Location = new Point(dotX, y + DpiHelper.GetScaledValue(6, ScaleXY.Y));
                // Bottom is read after Top is set, so a wrapped multi-line label pushes the
                // following notes down; a 12-pixel label at y 80 at 100% scale puts the next note
                // at 106.
                y = labels[i].Bottom + DpiHelper.GetScaledValue(14, ScaleXY.Y);
                if (maxWidth < labels[i].Right) maxWidth = labels[i].Right;
            }

            // Each icon sits right after its label, vertically centred and shifted up one pixel.
            picAoi2.Location = new Point(lblNote2.Right, lblNote2.Top + (lblNote2.Height - picAoi2.Height) / 2 - 1);
            picAoi3.Location = new Point(lblNote3.Right, lblNote3.Top + (lblNote3.Height - picAoi3.Height) / 2 - 1);
            picAoi7.Location = new Point(lblNote7.Right, lblNote7.Top + (lblNote7.Height - picAoi7.Height) / 2 - 1);
            picAoi8.Location = new Point(lblNote8.Right, lblNote8.Top + (lblNote8.Height - picAoi8.Height) / 2 - 1);

            if (updateFormSize)
            {
                foreach (Control c in new Control[]{picAoi2, picAoi3, picAoi7, picAoi8})
                {
                    if (maxWidth < c.Right)
                        maxWidth = c.Right;
                }
                int pad = DpiHelper.GetScaledValue(12, ScaleXY.X);
                // 调整窗体大小
                maxWidth = maxWidth + pad + shadowFormPadding.Right;
                int minWidth = DpiHelper.GetScaledValue(288, ScaleXY.X);
                int maxWidth2 = DpiHelper.GetScaledValue(310, ScaleXY.X);
                Width = maxWidth > maxWidth2 ? maxWidth2 : (maxWidth < minWidth ? minWidth : maxWidth);
                // The height never drops below 532 scaled pixels, but grows when wrapped notes
                // push lblNote11 down, leaving 80 pixels plus the bottom shadow for the button.
                Height = Math.Max(DpiHelper.GetScaledValue(532, ScaleXY.Y), lblNote11.Bottom + DpiHelper.GetScaledValue(80, ScaleXY.Y) + shadowFormPadding.Bottom);
            }

            // 调整按键的大小和位置
            btnSignOrBuy.UpdateWidth(0);
            lblFreeVip.Size = DpiHelper.GetScaledSize(220, 36);
            UpdateButtonLocation();

            ResumeLayout();
            // Repaints so the shadow and fill follow the new size.
            Invalidate();
        }

        /// <summary>
        /// In the localized text, '$' and '%' mark the start and end of an orange span. Both
        /// markers are removed, the whole text is set blue and centred, then the span is
        /// recoloured. Because yellow2 is found after '$' is removed, the selection covers exactly
        /// the text between the markers. Example: "Get $3 days% VIP" becomes "Get 3 days VIP" with
        /// Select(4, 6) making "3 days" orange.
        /// </summary>
        private void SetFreeVipTip()
        {
            string titleStr = LangEx.Get("LoginFreeVip");
            int yellow1 = titleStr.IndexOf('$');
            if (yellow1 >= 0)
            {
                titleStr = titleStr.Remove(yellow1, 1);
            }
            int yellow2 = titleStr.IndexOf('%');
            if (yellow2 > 0)
            {
                titleStr = titleStr.Remove(yellow2, 1);
            }
            lblFreeVip.Text = titleStr;
            lblFreeVip.SelectAll();
            lblFreeVip.SelectionAlignment = HorizontalAlignment.Center;
            lblFreeVip.SelectionColor = Color.FromArgb(34, 171, 255);
            lblFreeVip.DeselectAll();

            // A span is coloured only when both markers were found and at least two characters lie
            // between them; a '%' at position 0 stays in the text.
            if (yellow1 >= 0 && yellow2 > 0 && yellow2 > yellow1 + 1)
            {
                lblFreeVip.Select(yellow1, yellow2 - yellow1);
                lblFreeVip.SelectionColor = Color.FromArgb(240, 142, 47);
                lblFreeVip.DeselectAll();
            }
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// Public entry after a language switch or a State change; it reloads all texts and
        /// relayouts.
        /// </summary>
        public void UpdateTexts()
        {
            OnLanguageChanged();
        }

        /// <summary>
        /// 更新按键位置
        /// </summary>
        public void UpdateButtonLocation()
        {
            // The button is anchored to the bottom, 72 scaled pixels above the bottom shadow
            // padding, and the tip sits 10 pixels below it, so both follow any height UpdateLayout
            // sets.
            btnSignOrBuy.Location = new Point((Width - btnSignOrBuy.Width) / 2, Height - DpiHelper.GetScaledValue(72, ScaleXY.Y) - shadowFormPadding.Bottom);
            lblFreeVip.Location = new Point((Width - lblFreeVip.Width) / 2, btnSignOrBuy.Bottom + DpiHelper.GetScaledValue(10, ScaleXY.Y));
        }

        #endregion
        
        #region 多语言

        private void OnLanguageChanged()
        {
            // This overwrites the English title set from TitleText in OnStateChanged.
            lblTitle.Text = State == AccState.VIP ? LangEx.Get("LoginVip") : State == AccState.Free ? LangEx.Get("LoginFree") : LangEx.Get("LoginGutest");
            var labels = new[] { lblNote1, lblNote2, lblNote3, lblNote4, lblNote5, lblNote6, lblNote7, lblNote8, lblNote9, lblNote10, lblNote11 };
            for (int i = 0; i < 11; i++)
            {
                // The key is built from a tier digit (3 VIP, 2 Free, 1 otherwise) and the note
                // number, so Free note 5 reads "LoginNote25".
                string name = string.Format("LoginNote{0}{1}", State == AccState.VIP ? 3 : State == AccState.Free ? 2 : 1, i + 1);
                labels[i].Text = LangEx.Get(name);
            }

            if (State == AccState.VIP)
            {
                btnSignOrBuy.TextStr = LangEx.Get("LoginBuyNow");
            }
            else if (AppSettings.AppType == "telranix")
            {
                btnSignOrBuy.TextStr = Zenvitor.CommUtilities.Lang.GetComm("Activate");
                // The tip stays hidden only until OnStateChanged next sets its visibility.
                lblFreeVip.Visible = false;
            }
            else
            {
                btnSignOrBuy.TextStr = LangEx.Get("LoginSignUP");
            }

            // The tip text is rebuilt only for Free, the only state in which it can be shown.
            if (State == AccState.Free)
            {
                SetFreeVipTip();
            }
            UpdateLayout(true);
        }

        #endregion

        #endregion

        #region Designer generated code - 设计器代码

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.PictureBox picVIP;
        private System.Windows.Forms.Label lblNote1;
        private System.Windows.Forms.Label lblNote2;
        private System.Windows.Forms.Label lblNote3;
        private System.Windows.Forms.Label lblNote4;
        private System.Windows.Forms.Label lblNote5;
        private System.Windows.Forms.Label lblNote6;
        private System.Windows.Forms.Label lblNote7;
        private System.Windows.Forms.Label lblNote8;
        private System.Windows.Forms.Label lblNote9;
        private System.Windows.Forms.Label lblNote10;
        private System.Windows.Forms.Label lblNote11;
        private RoundButton btnSignOrBuy;
        private RtfLabel lblFreeVip;
        private System.Windows.Forms.PictureBox picDot1;
        private System.Windows.Forms.PictureBox picDot2;
        private System.Windows.Forms.PictureBox picDot3;
        private System.Windows.Forms.PictureBox picDot4;
        private System.Windows.Forms.PictureBox picDot5;
        private System.Windows.Forms.PictureBox picDot6;
        private System.Windows.Forms.PictureBox picDot7;
        private System.Windows.Forms.PictureBox picDot8;
        private System.Windows.Forms.PictureBox picDot9;
        private System.Windows.Forms.PictureBox picDot10;
        private System.Windows.Forms.PictureBox picDot11;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.PictureBox picAoi2;
        private System.Windows.Forms.PictureBox picAoi3;
        private System.Windows.Forms.PictureBox picAoi7;
        private System.Windows.Forms.PictureBox picAoi8;

        protected override void Dispose(bool disposing)
        {
            // The timer was created in the components container, so disposing the container also
            // disposes the timer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout at 96 DPI; at runtime UpdateLayout replaces these positions and sizes,
        /// and this method wires the timer tick and the button's RegionClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNote1 = new System.Windows.Forms.Label();
            this.lblNote2 = new System.Windows.Forms.Label();
            this.lblNote3 = new System.Windows.Forms.Label();
            this.lblNote4 = new System.Windows.Forms.Label();
            this.lblNote5 = new System.Windows.Forms.Label();
            this.lblNote6 = new System.Windows.Forms.Label();
            this.lblNote7 = new System.Windows.Forms.Label();
            this.lblNote8 = new System.Windows.Forms.Label();
            this.lblNote9 = new System.Windows.Forms.Label();
            this.lblNote10 = new System.Windows.Forms.Label();
            this.lblNote11 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblFreeVip = new Zenvitor.ZenbeVex.Controls.RtfLabel();
            this.btnSignOrBuy = new Zenvitor.ZenbeVex.Controls.RoundButton();
            this.picAoi8 = new System.Windows.Forms.PictureBox();
            this.picAoi7 = new System.Windows.Forms.PictureBox();
            this.picAoi3 = new System.Windows.Forms.PictureBox();
            this.picAoi2 = new System.Windows.Forms.PictureBox();
            this.picDot11 = new System.Windows.Forms.PictureBox();
            this.picDot10 = new System.Windows.Forms.PictureBox();
            this.picDot9 = new System.Windows.Forms.PictureBox();
            this.picDot8 = new System.Windows.Forms.PictureBox();
            this.picDot7 = new System.Windows.Forms.PictureBox();
            this.picDot6 = new System.Windows.Forms.PictureBox();
            this.picDot5 = new System.Windows.Forms.PictureBox();
            this.picDot4 = new System.Windows.Forms.PictureBox();
            this.picDot3 = new System.Windows.Forms.PictureBox();
            this.picDot2 = new System.Windows.Forms.PictureBox();
            this.picDot1 = new System.Windows.Forms.PictureBox();
            this.picVIP = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picAoi8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAoi7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAoi3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAoi2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVIP)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNote1
            // 
            this.lblNote1.AutoEllipsis = true;
            this.lblNote1.AutoSize = true;
            this.lblNote1.Location = new System.Drawing.Point(46, 88);
            this.lblNote1.Name = "lblNote1";
            this.lblNote1.Size = new System.Drawing.Size(119, 12);
            this.lblNote1.TabIndex = 0;
            this.lblNote1.Text = "Mirror Android only";
            // 
            // lblNote2
            // 
            this.lblNote2.AutoEllipsis = true;
            this.lblNote2.AutoSize = true;
            this.lblNote2.Location = new System.Drawing.Point(46, 119);
            this.lblNote2.Name = "lblNote2";
            this.lblNote2.Size = new System.Drawing.Size(149, 12);
            this.lblNote2.TabIndex = 2;
            this.lblNote2.Text = "Connect via cable & Wi-Fi";
            // 
            // lblNote3
            // 
            this.lblNote3.AutoEllipsis = true;
            this.lblNote3.AutoSize = true;
            this.lblNote3.Location = new System.Drawing.Point(46, 150);
            this.lblNote3.Name = "lblNote3";
            this.lblNote3.Size = new System.Drawing.Size(173, 12);
            this.lblNote3.TabIndex = 3;
            this.lblNote3.Text = "Control with mouse & keyboard";
            // 
            // lblNote4
            // 
            this.lblNote4.AutoEllipsis = true;
            this.lblNote4.AutoSize = true;
            this.lblNote4.Location = new System.Drawing.Point(46, 181);
            this.lblNote4.Name = "lblNote4";
            this.lblNote4.Size = new System.Drawing.Size(95, 12);
            this.lblNote4.TabIndex = 4;
            this.lblNote4.Text = "Take screenshot";
            // 
            // lblNote5
            // 
            this.lblNote5.AutoEllipsis = true;
            this.lblNote5.AutoSize = true;
            this.lblNote5.Location = new System.Drawing.Point(46, 212);
            this.lblNote5.Name = "lblNote5";
            this.lblNote5.Size = new System.Drawing.Size(137, 12);
            this.lblNote5.TabIndex = 5;
            this.lblNote5.Text = "Record mirrored screen";
            // 
            // lblNote6
            // 
            this.lblNote6.AutoEllipsis = true;
            this.lblNote6.AutoSize = true;
            this.lblNote6.Location = new System.Drawing.Point(46, 243);
            this.lblNote6.Name = "lblNote6";
            this.lblNote6.Size = new System.Drawing.Size(215, 12);
            this.lblNote6.TabIndex = 6;
            this.lblNote6.Text = "Mirror android and iOS at same time";
            // 
            // lblNote7
            // 
            this.lblNote7.AutoEllipsis = true;
            this.lblNote7.AutoSize = true;
            this.lblNote7.Location = new System.Drawing.Point(46, 274);
            this.lblNote7.Name = "lblNote7";
            this.lblNote7.Size = new System.Drawing.Size(107, 12);
            this.lblNote7.TabIndex = 7;
            this.lblNote7.Text = "Connect via Wi-Fi";
            // 
            // lblNote8
            // 
            this.lblNote8.AutoEllipsis = true;
            this.lblNote8.AutoSize = true;
            this.lblNote8.Location = new System.Drawing.Point(46, 305);
            this.lblNote8.Name = "lblNote8";
            this.lblNote8.Size = new System.Drawing.Size(155, 12);
            this.lblNote8.TabIndex = 8;
            this.lblNote8.Text = "Call/Message notification";
            // 
            // lblNote9
            // 
            this.lblNote9.AutoEllipsis = true;
            this.lblNote9.AutoSize = true;
            this.lblNote9.Location = new System.Drawing.Point(46, 336);
            this.lblNote9.Name = "lblNote9";
            this.lblNote9.Size = new System.Drawing.Size(65, 12);
            this.lblNote9.TabIndex = 9;
            this.lblNote9.Text = "Whiteboard";
            // 
            // lblNote10
            // 
            this.lblNote10.AutoEllipsis = true;
            this.lblNote10.AutoSize = true;
            this.lblNote10.Location = new System.Drawing.Point(46, 367);
            this.lblNote10.Name = "lblNote10";
            this.lblNote10.Size = new System.Drawing.Size(113, 12);
            this.lblNote10.TabIndex = 10;
            this.lblNote10.Text = "Fullscreen display";
            // 
            // lblNote11
            // 
            this.lblNote11.AutoEllipsis = true;
            this.lblNote11.AutoSize = true;
            this.lblNote11.Location = new System.Drawing.Point(46, 398);
            this.lblNote11.Name = "lblNote11";
            this.lblNote11.Size = new System.Drawing.Size(119, 12);
            this.lblNote11.TabIndex = 11;
            this.lblNote11.Text = "No ads or watermark";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(121, 36);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(29, 12);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "NONE";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // lblFreeVip
            // 
            this.lblFreeVip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.lblFreeVip.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblFreeVip.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblFreeVip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
            this.lblFreeVip.Location = new System.Drawing.Point(41, 477);
            this.lblFreeVip.Name = "lblFreeVip";
            this.lblFreeVip.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblFreeVip.Size = new System.Drawing.Size(220, 36);
            this.lblFreeVip.TabIndex = 14;
            this.lblFreeVip.Text = "Free account has 3 days of VIP";
            // 
            // btnSignOrBuy
            // 
            this.btnSignOrBuy.AutoWidth = false;
            this.btnSignOrBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnSignOrBuy.ColorStyle = Zenvitor.ZenbeVex.Controls.RoundButton.ButtonColorStyle.SolidLightBlue;
            this.btnSignOrBuy.CustomFont = false;
            this.btnSignOrBuy.DownImage = null;
            this.btnSignOrBuy.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSignOrBuy.HoverImage = null;
            this.btnSignOrBuy.HPadding = 30;
            this.btnSignOrBuy.ImageSize = new System.Drawing.Size(0, 0);
            this.btnSignOrBuy.Location = new System.Drawing.Point(68, 439);
            this.btnSignOrBuy.Name = "btnSignOrBuy";
            this.btnSignOrBuy.NormalImage = null;
            this.btnSignOrBuy.Size = new System.Drawing.Size(95, 30);
            this.btnSignOrBuy.TabIndex = 13;
            this.btnSignOrBuy.TextStr = "Sign up";
            this.btnSignOrBuy.RegionClick += new System.EventHandler(this.btnSignOrBuy_RegionClick);
            // 
            // picAoi8
            // 
            this.picAoi8.Location = new System.Drawing.Point(207, 305);
            this.picAoi8.Name = "picAoi8";
            this.picAoi8.Size = new System.Drawing.Size(14, 10);
            this.picAoi8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAoi8.TabIndex = 29;
            this.picAoi8.TabStop = false;
            // 
            // picAoi7
            // 
            this.picAoi7.Location = new System.Drawing.Point(171, 274);
            this.picAoi7.Name = "picAoi7";
            this.picAoi7.Size = new System.Drawing.Size(12, 16);
            this.picAoi7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAoi7.TabIndex = 28;
            this.picAoi7.TabStop = false;
            // 
            // picAoi3
            // 
            this.picAoi3.Location = new System.Drawing.Point(225, 150);
            this.picAoi3.Name = "picAoi3";
            this.picAoi3.Size = new System.Drawing.Size(14, 10);
            this.picAoi3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAoi3.TabIndex = 27;
            this.picAoi3.TabStop = false;
            // 
            // picAoi2
            // 
            this.picAoi2.Location = new System.Drawing.Point(207, 119);
            this.picAoi2.Name = "picAoi2";
            this.picAoi2.Size = new System.Drawing.Size(14, 10);
            this.picAoi2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picAoi2.TabIndex = 26;
            this.picAoi2.TabStop = false;
            // 
            // picDot11
            // 
            this.picDot11.Location = new System.Drawing.Point(28, 378);
            this.picDot11.Name = "picDot11";
            this.picDot11.Size = new System.Drawing.Size(12, 12);
            this.picDot11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot11.TabIndex = 25;
            this.picDot11.TabStop = false;
            // 
            // picDot10
            // 
            this.picDot10.Location = new System.Drawing.Point(28, 349);
            this.picDot10.Name = "picDot10";
            this.picDot10.Size = new System.Drawing.Size(12, 12);
            this.picDot10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot10.TabIndex = 24;
            this.picDot10.TabStop = false;
            // 
            // picDot9
            // 
            this.picDot9.Location = new System.Drawing.Point(28, 320);
            this.picDot9.Name = "picDot9";
            this.picDot9.Size = new System.Drawing.Size(12, 12);
            this.picDot9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot9.TabIndex = 23;
            this.picDot9.TabStop = false;
            // 
            // picDot8
            // 
            this.picDot8.Location = new System.Drawing.Point(28, 291);
            this.picDot8.Name = "picDot8";
            this.picDot8.Size = new System.Drawing.Size(12, 12);
            this.picDot8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot8.TabIndex = 22;
            this.picDot8.TabStop = false;
            // 
            // picDot7
            // 
            this.picDot7.Location = new System.Drawing.Point(28, 262);
            this.picDot7.Name = "picDot7";
            this.picDot7.Size = new System.Drawing.Size(12, 12);
            this.picDot7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot7.TabIndex = 21;
            this.picDot7.TabStop = false;
            // 
            // picDot6
            // 
            this.picDot6.Location = new System.Drawing.Point(28, 233);
            this.picDot6.Name = "picDot6";
            this.picDot6.Size = new System.Drawing.Size(12, 12);
            this.picDot6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot6.TabIndex = 20;
            this.picDot6.TabStop = false;
            // 
            // picDot5
            // 
            this.picDot5.Location = new System.Drawing.Point(28, 204);
            this.picDot5.Name = "picDot5";
            this.picDot5.Size = new System.Drawing.Size(12, 12);
            this.picDot5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot5.TabIndex = 19;
            this.picDot5.TabStop = false;
            // 
            // picDot4
            // 
            this.picDot4.Location = new System.Drawing.Point(28, 175);
            this.picDot4.Name = "picDot4";
            this.picDot4.Size = new System.Drawing.Size(12, 12);
            this.picDot4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot4.TabIndex = 18;
            this.picDot4.TabStop = false;
            // 
            // picDot3
            // 
            this.picDot3.Location = new System.Drawing.Point(28, 146);
            this.picDot3.Name = "picDot3";
            this.picDot3.Size = new System.Drawing.Size(12, 12);
            this.picDot3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot3.TabIndex = 17;
            this.picDot3.TabStop = false;
            // 
            // picDot2
            // 
            this.picDot2.Location = new System.Drawing.Point(28, 117);
            this.picDot2.Name = "picDot2";
            this.picDot2.Size = new System.Drawing.Size(12, 12);
            this.picDot2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot2.TabIndex = 16;
            this.picDot2.TabStop = false;
            // 
            // picDot1
            // 
            this.picDot1.Location = new System.Drawing.Point(28, 88);
            this.picDot1.Name = "picDot1";
            this.picDot1.Size = new System.Drawing.Size(12, 12);
            this.picDot1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picDot1.TabIndex = 15;
            this.picDot1.TabStop = false;
            // 
            // picVIP
            // 
            this.picVIP.Location = new System.Drawing.Point(68, 31);
            this.picVIP.Name = "picVIP";
            this.picVIP.Size = new System.Drawing.Size(30, 25);
            this.picVIP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picVIP.TabIndex = 1;
            this.picVIP.TabStop = false;
            // 
            // AccountNotesCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picAoi8);
            this.Controls.Add(this.picAoi7);
            this.Controls.Add(this.picAoi3);
            this.Controls.Add(this.picAoi2);
            this.Controls.Add(this.picDot11);
            this.Controls.Add(this.picDot10);
            this.Controls.Add(this.picDot9);
            this.Controls.Add(this.picDot8);
            this.Controls.Add(this.picDot7);
            this.Controls.Add(this.picDot6);
            this.Controls.Add(this.picDot5);
            this.Controls.Add(this.picDot4);
            this.Controls.Add(this.picDot3);
            this.Controls.Add(this.picDot2);
            this.Controls.Add(this.picDot1);
            this.Controls.Add(this.lblFreeVip);
            this.Controls.Add(this.btnSignOrBuy);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblNote11);
            this.Controls.Add(this.lblNote10);
            this.Controls.Add(this.lblNote9);
            this.Controls.Add(this.lblNote8);
            this.Controls.Add(this.lblNote7);
            this.Controls.Add(this.lblNote6);
            this.Controls.Add(this.lblNote5);
            this.Controls.Add(this.lblNote4);
            this.Controls.Add(this.lblNote3);
            this.Controls.Add(this.lblNote2);
            this.Controls.Add(this.picVIP);
            this.Controls.Add(this.lblNote1);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Name = "AccountNotesCtrl";
            this.Size = new System.Drawing.Size(274, 512);
            ((System.ComponentModel.ISupportInitialize)(this.picAoi8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAoi7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAoi3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAoi2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDot1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picVIP)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
