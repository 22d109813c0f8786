/*
 * Shows either the cloud login panel or the purchase panel, chosen by the shared
 * CloudServiceMgr.UserLoginStatus. A painted "user notes" strip below them swaps both panels out
 * for a painted details view, and clicking that view swaps them back. Each visibility change
 * reapplies the panel choice and re-lays out the children, and showing the control records
 * analytics whose isFirst value comes from IsLoginStatusChanged.
 * Account.RegisterStatusMightChanged is subscribed in OnLoad and removed in Dispose; its handler
 * rewrites the shared status and may switch the owner form to another panel. The paint handlers
 * build the clickable rectangles that the mouse handlers test, so clicks do nothing until a paint
 * has run.
 */
using Zenvitor.ZenbeVex.Mirror.CloudLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex.Controls.Connect
{
    public class WifiCloudLoginCtrl : ContentPanel
    {
        /// <summary>
        /// Set true whenever the purchase panel is chosen, and false for the login panel or when
        /// the control hides; analytics report isFirst as its inverse.
        /// </summary>
        private bool IsLoginStatusChanged = false;

        /// <summary>
        /// Hover flags refreshed by the MouseMove handlers; the matching click handlers act only
        /// while they are true.
        /// </summary>
        private bool MouseHoverUserNotes = false;

        private bool MouseHoverUserNotesDetail = false;

        /// <summary>
        /// Hit area of the notes arrow and text, in picUserNotes client coordinates, rebuilt on
        /// every paint; it stays empty until the first paint.
        /// </summary>
        private Rectangle UserNotesRect;

        /// <summary>
        /// Collapse target in picUserNotesDetail client coordinates, built the same way by
        /// picUserNotesDetail_Paint.
        /// </summary>
        private Rectangle UserNotesDetailRect;

        public WifiCloudLoginCtrl()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it sets properties on the child controls
            // created there.
            LoadVisualStyle();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            // Runs on both show and hide. base.OnVisibleChanged raises this event, so the lambda
            // runs before the override's analytics code reads IsLoginStatusChanged.
            this.VisibleChanged += (a, d) =>
            {
                // Any status other than LoginStatus, including VIPStatus, shows the purchase
                // panel.
                if(CloudServiceMgr.UserLoginStatus == CloudServiceMgr.CloudLoginStatus.LoginStatus)
                {
                    cloudLogin.Visible = true;
                    cloudBuy.Visible = false;
                    this.picUserNotes.Visible = true;
                    this.picUserNotesDetail.Visible = false;
                    IsLoginStatusChanged = false;
                }
                else
                {
                    cloudLogin.Visible = false;
                    cloudBuy.Visible = true;
                    this.picUserNotes.Visible = true;
                    this.picUserNotesDetail.Visible = false;
                    IsLoginStatusChanged = true;
                }
                UpdateLayout();
            };
            Account.RegisterStatusMightChanged += OnRegisterStatusMightChanged;
        }

        /// <summary>
        /// The child panels refresh their own text first; then the link label is relabelled and the
        /// layout redone.
        /// </summary>
        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
            this.cloudLogin.UpdateLanguage();
            this.cloudBuy.UpdateLanguage();
            OnLanguageChanged();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if(this.Visible)
            {
                if(CloudServiceMgr.UserLoginStatus == CloudServiceMgr.CloudLoginStatus.BuyStatus)
                {
                    // isFirst is the string form of the inverse of IsLoginStatusChanged.
                    BehaviorData.AddEvent("expose_noVipage", new Dictionary<string, string> { { "isFirst", IsLoginStatusChanged ? "false" : "true" } });
                }
                if(CloudServiceMgr.UserLoginStatus == CloudServiceMgr.CloudLoginStatus.LoginStatus)
                {
                    BehaviorData.AddCount("expose_sigInPage", 1);
                }
            }
            else
            {
                // This runs after the lambda, so a hidden control always ends with the flag false.
                IsLoginStatusChanged = false;
            }
        }

        private void LoadVisualStyle()
        {
            // Enables owner painting with double buffering, with all painting done in WM_PAINT.
            this.SetStyle(
                     System.Windows.Forms.ControlStyles.UserPaint |
                     System.Windows.Forms.ControlStyles.AllPaintingInWmPaint |
                     System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            lnkLANScreen.Font = Fonts.Font14Bold;

            // DPI-scaled sizes replace the sizes set in InitializeComponent.
            picUserNotes.Size = DpiHelper.GetScaledSize(323, 117);
            picUserNotes.Image = ResMgr.Table.CloudUserNotes;

            picUserNotesDetail.Size = DpiHelper.GetScaledSize(329, 491);
            picUserNotesDetail.Image = ResMgr.Table.CloudUserNotesBg;
            this.picUserNotesDetail.Visible = false;
        }

        private void lnkLANScreen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Switches the owner form to the ConnectControl panel with arguments 0, 0; the status
            // handler passes 0, 2.
            OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 0);
        }

        /// <summary>
        /// Ignored while hidden, since the VisibleChanged lambda re-reads the status on the next
        /// show. The branches are tried in order. An activated but logged-out account only
        /// refreshes the login text, even though it would also pass the next test. Activation or a
        /// registered license sets VIPStatus and leaves for another panel. A logged-in account with
        /// neither gets the purchase panel, and anything else gets the login panel.
        /// </summary>
        private void OnRegisterStatusMightChanged(object sender, EventArgs e)
        {
            if (!this.Visible)
                return;
            if (Account.IsLogged == false && Account.IsActived)
            {
                this.cloudLogin.UpdateLoginLanguage();
            }
            else if (Account.IsActived || RegisterMgr.IsLicenseRegistered)
            {
                CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.VIPStatus;
                OwnerContentForm.ShowPanel(MirrorContentForm.PanelIndex.ConnectControl, 0, 2);
            }
            else if (Account.IsLogged)
            {
                this.cloudLogin.Visible = false;
                this.cloudBuy.Visible = true;
                CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.BuyStatus;
                IsLoginStatusChanged = true;
            }
            else
            {
                this.cloudLogin.Visible = true;
                this.cloudBuy.Visible = false;
                CloudServiceMgr.UserLoginStatus = CloudServiceMgr.CloudLoginStatus.LoginStatus;
                IsLoginStatusChanged = false;
            }

        }

        /// <summary>
        /// Draws a scaled 12-pixel arrow and the localized notes text in blue, then stores their
        /// combined bounds for the mouse handlers. The arrow's x is 20 plus half the text width, so
        /// it sits over the middle of text that starts at 25. With unscaled values and text 80
        /// wide, the arrow is drawn at 60 and the text spans 25 to 105.
        /// </summary>
        private void picUserNotes_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;
            string userNotes = LangEx.Get("UserNotes");
            Image image = ResMgr.Table.CloudUserArrow;
            Size size = g.MeasureString(userNotes, Fonts.Font14Bold).ToSize();
            int x0 = DpiHelper.GetScaledValue(20, ScaleXY.X) + size.Width / 2;
            int y0 = DpiHelper.GetScaledValue(40, ScaleXY.Y);
            Rectangle rect = new Rectangle(x0,
                y0,
                DpiHelper.GetScaledValue(12, ScaleXY.X),
                DpiHelper.GetScaledValue(12, ScaleXY.Y));
            g.DrawImage(image, rect);
            int y = y0 + DpiHelper.GetScaledValue(15, ScaleXY.Y);
            int x = DpiHelper.GetScaledValue(25, ScaleXY.X);
            using (Brush notesBrush = new SolidBrush(Color.FromArgb(13, 132, 251)))
            {
                g.DrawString(userNotes, Fonts.Font14Bold, notesBrush, x, y);
            }

            // Height runs from the arrow top y0 to the text bottom, so the hit area covers both
            // the arrow and the text vertically.
            int height = y + size.Height - y0;
            this.UserNotesRect = new Rectangle(x, y0, size.Width, height);
        }

        /// <summary>
        /// Draws the arrow and the title centred across the box and stores the title's bounds as
        /// the collapse target. It then draws two numbered, localized notes that wrap to the box
        /// width.
        /// </summary>
        private void picUserNotesDetail_Paint(object sender, PaintEventArgs e)
        {
            var g = e.Graphics;

            //draw down arrow.
            string userNotes = LangEx.Get("UserNotes");
            Image image = ResMgr.Table.CloudUserArrowDown;
            int x = (this.picUserNotesDetail.Width - image.Width) / 2;
            int y0 = DpiHelper.GetScaledValue(38, ScaleXY.Y);
            Rectangle rect = new Rectangle(x,
                y0,
                DpiHelper.GetScaledValue(12, ScaleXY.X),
                DpiHelper.GetScaledValue(12, ScaleXY.Y));
            g.DrawImage(image, rect);

            //draw Notes
            int y = y0 + DpiHelper.GetScaledValue(18, ScaleXY.Y);
            Size size = g.MeasureString(userNotes, Fonts.Font14Bold).ToSize();
            int x1 = (this.picUserNotesDetail.Width - size.Width) / 2;
            using (Brush notesBrush = new SolidBrush(Color.FromArgb(13, 132, 251)))
            {
                g.DrawString(userNotes, Fonts.Font14Bold, notesBrush, x1, y);
            }
            int height = y + size.Height - y0;
            // Spans from the arrow top to the title bottom, as in picUserNotes_Paint.
            this.UserNotesDetailRect = new Rectangle(x1, y0, size.Width, height);

            //draw details
            Brush details = new SolidBrush(Color.FromArgb(102, 102, 102));
            Brush index = new SolidBrush(Color.Black);
            Font font = Fonts.Font14;
            int x0 = this.picUserNotesDetail.Left + DpiHelper.GetScaledValue(30, ScaleXY.X);
            // The note text column is the box width less 70 scaled, and each note starts 15 scaled
            // right of its number.
            int width = this.picUserNotesDetail.Width - DpiHelper.GetScaledValue(70, ScaleXY.X);
            y = y + size.Height + DpiHelper.GetScaledValue(25, ScaleXY.Y);
            string note1 = LangEx.Get("UserNotes2");
            // Measuring with a width limit returns the wrapped height, which sets how far below
            // note 1 the second note starts.
            Size noteSize1 = g.MeasureString(note1, font, width).ToSize();
            y = y + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            g.DrawString("1.", font, index, x0, y);
            // The 1000-pixel height gives a tall box, so the text wraps within the width and is
            // clipped only past that height.
            Rectangle rect1 = new Rectangle(x0 + DpiHelper.GetScaledValue(15, ScaleXY.X), y, width, 1000);
            g.DrawString(note1, font, details, rect1);

            string note2 = LangEx.Get("UserNotes3");
            y = y + noteSize1.Height + DpiHelper.GetScaledValue(30, ScaleXY.Y);
            g.DrawString("2.", font, index, x0, y);
            Rectangle rect2 = new Rectangle(x0 + DpiHelper.GetScaledValue(15, ScaleXY.X), y, width, 1000);
            g.DrawString(note2, font, details, rect2);
            // Both brushes are created in this method and disposed by hand; the shared fonts are
            // not disposed here.
            details.Dispose();
            index.Dispose();
        }

        /// <summary>
        /// Opens the account view with 3 for an activated but logged-out account and with 0
        /// otherwise, matching the first test in OnRegisterStatusMightChanged.
        /// </summary>
        private void cloudLogin_LoginHandle(object sender, EventArgs e)
        {
            BehaviorData.AddCount("click_sigInPage_register", 1);
            if (Account.IsLogged == false && Account.IsActived)
            {
                Account.DisplayAccount(3);
            }
            else
            {
                Account.DisplayAccount(0);
            }
        }

        private void cloudBuy_CloudBuyCallHandle(object sender, EventArgs e)
        {
            // Both events carry the same isFirst value, and the purchase flow then opens against
            // this control's form.
            BehaviorData.AddEvent("click_noVipage_buyNow", new Dictionary<string, string> { { "isFirst", IsLoginStatusChanged ? "false" : "true" } });

            BehaviorData.AddEvent("expose_buyVipage", new Dictionary<string, string> { { "isFirst", IsLoginStatusChanged ? "false" : "true" } });
            Account.PurchaseInSoftware(this.FindForm(), 0);
        }

        private void cloudBuy_CloudVIPLoginHandle(object sender, EventArgs e)
        {
            BehaviorData.AddCount("click_noVipage_haveVIP", 1);
            Account.DisplayAccount(2);
        }

        /// <summary>
        /// e.Location is in picUserNotes client coordinates, the same space UserNotesRect was built
        /// in.
        /// </summary>
        private void picUserNotes_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseHoverUserNotes = this.UserNotesRect.Contains(e.Location);
            if (this.MouseHoverUserNotes)
            {
                this.picUserNotes.Cursor = Cursors.Hand;
            }
            else
            {
                this.MouseHoverUserNotes = false;
                this.picUserNotes.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Hides both panels and the strip whatever the status; picUserNotesDetail_MouseClick
        /// restores them.
        /// </summary>
        private void picUserNotes_MouseClick(object sender, MouseEventArgs e)
        {
            if(this.MouseHoverUserNotes)
            {
                this.cloudLogin.Visible = false;
                this.cloudBuy.Visible = false;
                this.picUserNotes.Visible = false;
                this.picUserNotesDetail.Visible = true;
            }
        }

        private void picUserNotesDetail_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseHoverUserNotesDetail = this.UserNotesDetailRect.Contains(e.Location);
            if (this.MouseHoverUserNotesDetail)
            {
                // The cursor is set on this control, not on the picture box; the picture box has
                // no cursor of its own and so shows this one.
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.MouseHoverUserNotesDetail = false;
                this.Cursor = Cursors.Default;
            }
        }

        private void picUserNotesDetail_MouseClick(object sender, MouseEventArgs e)
        {
            if(this.MouseHoverUserNotesDetail)
            {
                this.picUserNotes.Visible = true;
                this.picUserNotesDetail.Visible = false;
                // Reset here because, once the details box is hidden, no MouseMove from it will
                // restore the default cursor.
                this.Cursor = Cursors.Default;
                // Makes the same choice as the VisibleChanged lambda: LoginStatus shows the login
                // panel, and any other status shows the purchase panel.
                if(CloudServiceMgr.UserLoginStatus == CloudServiceMgr.CloudLoginStatus.LoginStatus)
                {
                    this.cloudLogin.Visible = true;
                    this.cloudBuy.Visible = false;
                }
                else
                {
                    this.cloudLogin.Visible = false;
                    this.cloudBuy.Visible = true;
                }
            }
        }

        /// <summary>
        /// Both panels share one position, 75 scaled from the top and the full control width, and
        /// the handlers switch between them. The link sits 32 scaled above the bottom, and the
        /// notes strip sits 30 above the link, centred. The details box keeps a margin of 10 on
        /// each side, so with unscaled values and the width of 318 set in InitializeComponent, it
        /// is 298 wide.
        /// </summary>
        private void UpdateLayout()
        {
            this.SuspendLayout();
            cloudBuy.Top = cloudLogin.Top = DpiHelper.GetScaledValue(75, ScaleXY.Y);
            cloudBuy.Height = cloudLogin.Height = DpiHelper.GetScaledValue(320, ScaleXY.Y);

            cloudBuy.Width = cloudLogin.Width = this.Width;

            this.picUserNotesDetail.Top = DpiHelper.GetScaledValue(15, ScaleXY.Y);
            this.picUserNotesDetail.Left = DpiHelper.GetScaledValue(10, ScaleXY.X);
            this.picUserNotesDetail.Width = this.Width - this.picUserNotesDetail.Left * 2;

            lnkLANScreen.Top = this.Height - DpiHelper.GetScaledValue(32, ScaleXY.Y);
            lnkLANScreen.Left = DpiHelper.GetScaledValue(10, ScaleXY.X);

            picUserNotes.Top = lnkLANScreen.Top - picUserNotes.Height - DpiHelper.GetScaledValue(30, ScaleXY.Y);
            picUserNotes.Left = (this.Width - picUserNotes.Width) / 2;

            this.ResumeLayout();
        }

        private void OnLanguageChanged()
        {
            // Called from OnLoad and UpdateLanguage; the layout is redone after the text changes.
            lnkLANScreen.Text = "<<" + LangEx.Get("LANScreen");
            UpdateLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added in OnLoad, so the Account event no longer calls into a
                // disposed control.
                Account.RegisterStatusMightChanged -= OnRegisterStatusMightChanged;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components = null;

        private LinkLabel lnkLANScreen;
        private PictureBox picUserNotes;
        private CloudLoginPanel cloudLogin;
        private CloudBuyPanel cloudBuy;
        private PictureBox picUserNotesDetail;

        /// <summary>
        /// Creates the child controls and wires their handlers; most sizes and positions set here
        /// are later replaced by LoadVisualStyle and UpdateLayout. Each SetChildIndex call with 0
        /// brings a control to the front, so picUserNotesDetail ends topmost, followed by cloudBuy,
        /// cloudLogin, picUserNotes and lnkLANScreen.
        /// </summary>
        private void InitializeComponent()
        {
            this.lnkLANScreen = new System.Windows.Forms.LinkLabel();
            this.cloudLogin = new Zenvitor.ZenbeVex.Controls.CloudLoginPanel();
            this.picUserNotes = new System.Windows.Forms.PictureBox();
            this.cloudBuy = new Zenvitor.ZenbeVex.Controls.Connect.CloudBuyPanel();
            this.picUserNotesDetail = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picUserNotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUserNotesDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // lnkLANScreen
            // 
            this.lnkLANScreen.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkLANScreen.AutoSize = true;
            this.lnkLANScreen.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lnkLANScreen.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(132)))), ((int)(((byte)(251)))));
            this.lnkLANScreen.Location = new System.Drawing.Point(6, 398);
            this.lnkLANScreen.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lnkLANScreen.Name = "lnkLANScreen";
            this.lnkLANScreen.Size = new System.Drawing.Size(135, 15);
            this.lnkLANScreen.TabIndex = 0;
            this.lnkLANScreen.TabStop = true;
            this.lnkLANScreen.Text = "Return LANScreen";
            this.lnkLANScreen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLANScreen_LinkClicked);
            // 
            // cloudLogin
            // 
            this.cloudLogin.Location = new System.Drawing.Point(0, 12);
            this.cloudLogin.Margin = new System.Windows.Forms.Padding(2);
            this.cloudLogin.Name = "cloudLogin";
            this.cloudLogin.Size = new System.Drawing.Size(276, 236);
            this.cloudLogin.TabIndex = 2;
            this.cloudLogin.LoginHandle += new System.EventHandler(this.cloudLogin_LoginHandle);
            // 
            // picUserNotes
            // 
            this.picUserNotes.Cursor = System.Windows.Forms.Cursors.Default;
            this.picUserNotes.Location = new System.Drawing.Point(32, 285);
            this.picUserNotes.Margin = new System.Windows.Forms.Padding(2);
            this.picUserNotes.Name = "picUserNotes";
            this.picUserNotes.Size = new System.Drawing.Size(248, 90);
            this.picUserNotes.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picUserNotes.TabIndex = 1;
            this.picUserNotes.TabStop = false;
            this.picUserNotes.Paint += new System.Windows.Forms.PaintEventHandler(this.picUserNotes_Paint);
            this.picUserNotes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picUserNotes_MouseClick);
            this.picUserNotes.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picUserNotes_MouseMove);
            // 
            // cloudBuy
            // 
            this.cloudBuy.Location = new System.Drawing.Point(2, 12);
            this.cloudBuy.Margin = new System.Windows.Forms.Padding(2);
            this.cloudBuy.Name = "cloudBuy";
            this.cloudBuy.Size = new System.Drawing.Size(276, 236);
            this.cloudBuy.TabIndex = 3;
            this.cloudBuy.CloudBuyCallHandle += new System.EventHandler(this.cloudBuy_CloudBuyCallHandle);
            this.cloudBuy.CloudVIPLoginHandle += new System.EventHandler(this.cloudBuy_CloudVIPLoginHandle);
            // 
            // picUserNotesDetail
            // 
            this.picUserNotesDetail.Location = new System.Drawing.Point(53, 74);
            this.picUserNotesDetail.Name = "picUserNotesDetail";
            this.picUserNotesDetail.Size = new System.Drawing.Size(201, 188);
            this.picUserNotesDetail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picUserNotesDetail.TabIndex = 4;
            this.picUserNotesDetail.TabStop = false;
            this.picUserNotesDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.picUserNotesDetail_Paint);
            this.picUserNotesDetail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picUserNotesDetail_MouseClick);
            this.picUserNotesDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picUserNotesDetail_MouseMove);
            // 
            // WifiCloudLoginCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picUserNotesDetail);
            this.Controls.Add(this.cloudBuy);
            this.Controls.Add(this.cloudLogin);
            this.Controls.Add(this.picUserNotes);
            this.Controls.Add(this.lnkLANScreen);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "WifiCloudLoginCtrl";
            this.Size = new System.Drawing.Size(318, 441);
            this.Controls.SetChildIndex(this.lnkLANScreen, 0);
            this.Controls.SetChildIndex(this.picUserNotes, 0);
            this.Controls.SetChildIndex(this.cloudLogin, 0);
            this.Controls.SetChildIndex(this.cloudBuy, 0);
            this.Controls.SetChildIndex(this.picUserNotesDetail, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picUserNotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUserNotesDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
