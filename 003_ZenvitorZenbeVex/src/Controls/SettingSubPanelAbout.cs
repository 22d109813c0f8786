namespace Zenvitor.ZenbeVex.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class SettingSubPanelAbout : SettingSubPanel
    {
        private IContainer components;

        #region UI

        private Label lblQQGroup;
        private LinkLabel lnkForum;
        private LinkLabel lnkHomePage;
        private Label lblCopyRight;
        private Label lblVersion;
        private Label lblName;
        private PictureBox picLogo;
        private Label lblQQGroup1;
        private Label lblQQGroup2;
        private ToolTip toolTip;
        private LinkLabel lnkFaceBook;
        private LinkLabel lnkShare;

        #endregion

        /// <summary>
        /// Read again on each access, so it follows AppSettings.Language at the moment of the call.
        /// </summary>
        private bool ShowQQGroup => AppSettings.Language == "ChineseSimplified";

        public SettingSubPanelAbout()
        {
            // Creates the child controls that LoadVisualStyles needs. The base constructor has
            // already run its own private LoadVisualStyles for the back button, so both versions
            // run.
            InitializeComponent();

            //装载界面资源
            LoadVisualStyles();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                // Hooked after base.OnLoad, so the first layout comes from OnLanguageChanged and
                // later resizes re-centre everything.
                this.SizeChanged += (a, d) => UpdateLayout();

                this.lblQQGroup.Visible =
                this.lblQQGroup1.Visible =
                this.lblQQGroup2.Visible = 
                this.lnkShare.Visible= ShowQQGroup;

                // Each time the panel is shown, group visibility is recomputed from the current
                // language; texts and layout are not refreshed here.
                VisibleChanged += (a, d) =>
                {
                    if (this.Visible)
                    {
                        this.lblQQGroup.Visible =
                        this.lblQQGroup1.Visible =
                        this.lblQQGroup2.Visible = 
                        this.lnkShare.Visible= ShowQQGroup;
                    }
                };
            }
        }

        private void LoadVisualStyles()
        {
            // Controls with no explicit font, such as the group-number labels and the community
            // and share links, inherit this Font14 from the panel.
            this.Font = Fonts.Font14;
            this.lblName.Font = Fonts.Font20Bold;
            this.lblVersion.Font =
            this.lnkHomePage.Font =
            this.lnkForum.Font =
            this.lblQQGroup.Font = Fonts.Font14;
            this.lblCopyRight.Font = Fonts.Font11;
            this.picLogo.Image = ResMgr.Table.AboutLogo;
        }

        #region Event Handler

        private void lnkHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.HomePage);
        }

        private void lnkForum_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FileManager.OpenUrl(Urls.Forum);
        }

        private void lnkSmartCustomer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BehaviorData.AddCount("click_set_about_customerService", 1);
            FileManager.OpenUrl(Urls.SmartCustomer);
        }

        /// <summary>
        /// Copies a fixed group number and shows a localized confirmation for 1000 ms at the
        /// label's right edge. Clipboard.SetText can throw while another process holds the
        /// clipboard, and any such error is ignored.
        /// </summary>
        private void lblQQGroup1_Click(object sender, System.EventArgs e)
        {
            try
            {
                Clipboard.SetText("100000001");
                toolTip.Show(LangEx.Get("CopiedToClipboard"), lblQQGroup1, lblQQGroup1.Width, 0, 1000);
            }
            catch { }
        }

        private void lblQQGroup2_Click(object sender, System.EventArgs e)
        {
            try
            {
                Clipboard.SetText("100000002");
                toolTip.Show(LangEx.Get("CopiedToClipboard"), lblQQGroup2, lblQQGroup2.Width, 0, 1000);
            }
            catch { }
        }

        private void lblQQGroup1_MouseEnter(object sender, System.EventArgs e)
        {
            lblQQGroup1.Font = Fonts.Font14Underline;
            // Clears a confirmation that may still be showing.
            toolTip.RemoveAll();
        }

        private void lblQQGroup1_MouseLeave(object sender, System.EventArgs e)
        {
            lblQQGroup1.Font = Fonts.Font14;
        }

        private void lblQQGroup2_MouseEnter(object sender, System.EventArgs e)
        {
            lblQQGroup2.Font = Fonts.Font14Underline;
            toolTip.RemoveAll();
        }

        private void lblQQGroup2_MouseLeave(object sender, System.EventArgs e)
        {
            lblQQGroup2.Font = Fonts.Font14;
        }

        private void lnkShare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Acts only when the direct parent is a SettingPanel; anywhere else the click does
            // nothing.
            if (this.Parent is SettingPanel)
            {
                (this.Parent as SettingPanel).ShowSharePanel();
            }
        }

        #endregion

        private void UpdateLayout()
        {
            this.SuspendLayout();

            // Centre of the client area. For example, a width of 360 gives 180, so the 160-pixel
            // logo gets Left 100.
            int center = (this.ClientRectangle.Left + this.ClientRectangle.Width / 2);
            picLogo.Left = center - picLogo.Width / 2;
            // Wrap width keeps a scaled 20-pixel margin on each side, e.g. 360 − 40 = 320 at a
            // scale factor of one.
            int w = this.ClientRectangle.Width - DpiHelper.GetScaledValue(20, ScaleXY.X) * 2;
            var ctrls = new Control[]
            {
                this.lblName,this.lblVersion,this.lblQQGroup,this.lblCopyRight,this.lnkHomePage,this.lnkForum
            };
            for (int i = 0; i < ctrls.Length; i++)
            {
                // The cast also holds for the two links, since LinkLabel derives from Label.
                var label = ((Label)ctrls[i]);
                // A height of 0 sets no height limit, so AutoSize labels wrap at w and grow
                // downward.
                label.MaximumSize = new Size(w, 0);
                label.Left = center - label.PreferredWidth / 2;
            }
            // Only the links and group labels are stacked here; the logo, name, version and
            // homepage link keep their designer Top values.
            lnkForum.Top = lnkHomePage.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            lnkFaceBook.Left = (Width - lnkFaceBook.Width) / 2;
            // The community and share links share one row under the forum link, and the language
            // checks never show both.
            lnkFaceBook.Top = lnkForum.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            lnkShare.Left = (Width - lnkShare.Width) / 2;
            lnkShare.Top = lnkForum.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            this.lblQQGroup.Top = lnkShare.Bottom + DpiHelper.GetScaledValue(20, ScaleXY.Y);
            this.lblQQGroup1.Top = lblQQGroup.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            lblQQGroup2.Top = lblQQGroup1.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
            // The two number labels share a Left based on the widest of the three labels. Widths
            // 98, 124 and 124 in a 360-pixel panel give Left 118, while the heading is centred on
            // its own width at 131.
            w = Math.Max(lblQQGroup.Width, Math.Max(lblQQGroup1.Width, lblQQGroup2.Width));
            lblQQGroup1.Left = (this.Width - w) / 2;
            lblQQGroup2.Left = (this.Width - w) / 2;
            lblQQGroup.Left = (this.Width - lblQQGroup.Width) / 2;
            // Placed 36 scaled pixels below the last group label, or below the forum link when the
            // group block is hidden.
            this.lblCopyRight.Top = (ShowQQGroup ? lblQQGroup2.Bottom : lnkForum.Bottom) + DpiHelper.GetScaledValue(36, ScaleXY.Y);

            this.ResumeLayout();
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Runs before UpdateLayout, which centres the community link by its width.
            SetFaceBookVisible();
            this.TitleText = LangEx.Get("About");
            this.lblName.Text = App.Name;
            this.lblVersion.Text = App.Version;
            this.lnkHomePage.Text = LangEx.Get("OfficialWebsite");
            this.lnkForum.Text = LangEx.Get("Forum");
            // A line break is added after "Ltd."; text without that token is left unchanged.
            this.lblCopyRight.Text = App.CopyRight.Replace("Ltd.", "Ltd.\n");
            this.lnkShare.Text = Zenvitor.CommUtilities.Lang.Get("Share");
            this.lblQQGroup.Visible =
            this.lblQQGroup1.Visible =
            this.lblQQGroup2.Visible =
            this.lnkShare.Visible = ShowQQGroup;

            // Runs last, because positions depend on the sizes of the texts set above.
            UpdateLayout();
        }
        /// <summary>
        /// Hides the link, then shows it with fixed text for five language values; any other
        /// language leaves it hidden.
        /// </summary>
        private void SetFaceBookVisible()
        {
            this.lnkFaceBook.Visible = false;
            switch (AppSettings.Language)
            {
                case "French":
                    this.lnkFaceBook.Visible = true;
                    this.lnkFaceBook.Text = "Groupe d'utilisateurs Facebook";
                    break;
                case "English":
                    this.lnkFaceBook.Visible = true;
                    this.lnkFaceBook.Text = "Join Facebook Group";
                    break;
                case "Japanese":
                    this.lnkFaceBook.Visible = true;
                    this.lnkFaceBook.Text = "Line公式アカウント";
                    break;
                case "Spanish":
                    this.lnkFaceBook.Visible = true;
                    this.lnkFaceBook.Text = "Grupo de ZenbeVex";
                    break;
                case "Portuguese":
                    this.lnkFaceBook.Visible = true;
                    this.lnkFaceBook.Text = "ZenbeVex Grupo de Usuários";
                    break;
            }
        }

        /// <summary>
        /// Must stay in step with SetFaceBookVisible. Each language shown there opens its own
        /// address here, and any other value does nothing.
        /// </summary>
        private void lnkFaceBook_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (AppSettings.Language)
            {
                case "French":
                    FileManager.OpenUrl("https://www.facebook.com/groups/example.users.fr/");
                    break;
                case "English":
                    FileManager.OpenUrl("https://www.facebook.com/groups/example.users");
                    break;
                case "Japanese":
                    FileManager.OpenUrl("https://lin.ee/example");
                    break;
                case "Spanish":
                    FileManager.OpenUrl("https://www.facebook.com/groups/example.users.es");
                    break;
                case "Portuguese":
                    FileManager.OpenUrl("https://www.facebook.com/groups/example.users.pt/");
                    break;
            }

        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblQQGroup = new System.Windows.Forms.Label();
            this.lnkForum = new System.Windows.Forms.LinkLabel();
            this.lnkHomePage = new System.Windows.Forms.LinkLabel();
            this.lblCopyRight = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblQQGroup1 = new System.Windows.Forms.Label();
            this.lblQQGroup2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lnkFaceBook = new System.Windows.Forms.LinkLabel();
            this.lnkShare = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblQQGroup
            // 
            this.lblQQGroup.AutoSize = true;
            this.lblQQGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblQQGroup.Location = new System.Drawing.Point(110, 481);
            this.lblQQGroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQQGroup.Name = "lblQQGroup";
            this.lblQQGroup.Size = new System.Drawing.Size(98, 15);
            this.lblQQGroup.TabIndex = 14;
            this.lblQQGroup.Text = "用户交流QQ群";
            // 
            // lnkForum
            // 
            this.lnkForum.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkForum.AutoSize = true;
            this.lnkForum.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkForum.Location = new System.Drawing.Point(110, 442);
            this.lnkForum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkForum.Name = "lnkForum";
            this.lnkForum.Size = new System.Drawing.Size(111, 15);
            this.lnkForum.TabIndex = 13;
            this.lnkForum.TabStop = true;
            this.lnkForum.Text = "Forum website";
            this.lnkForum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkForum.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkForum.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkForum_LinkClicked);
            // 
            // lnkHomePage
            // 
            this.lnkHomePage.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkHomePage.AutoSize = true;
            this.lnkHomePage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkHomePage.Location = new System.Drawing.Point(110, 419);
            this.lnkHomePage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkHomePage.Name = "lnkHomePage";
            this.lnkHomePage.Size = new System.Drawing.Size(135, 15);
            this.lnkHomePage.TabIndex = 12;
            this.lnkHomePage.TabStop = true;
            this.lnkHomePage.Text = "Official website";
            this.lnkHomePage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkHomePage.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHomePage_LinkClicked);
            // 
            // lblCopyRight
            // 
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblCopyRight.Location = new System.Drawing.Point(110, 564);
            this.lblCopyRight.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCopyRight.Name = "lblCopyRight";
            this.lblCopyRight.Size = new System.Drawing.Size(247, 15);
            this.lblCopyRight.TabIndex = 11;
            this.lblCopyRight.Text = "Copyright 2016 Zenvitor Ltd.";
            this.lblCopyRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblVersion.Location = new System.Drawing.Point(110, 371);
            this.lblVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(207, 15);
            this.lblVersion.TabIndex = 10;
            this.lblVersion.Text = "V1.0.0 (Build 10/01/2016)";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.lblName.Location = new System.Drawing.Point(110, 331);
            this.lblName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(103, 15);
            this.lblName.TabIndex = 9;
            this.lblName.Text = "ZenbeVex";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(114, 135);
            this.picLogo.Margin = new System.Windows.Forms.Padding(4);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(160, 160);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picLogo.TabIndex = 8;
            this.picLogo.TabStop = false;
            // 
            // lblQQGroup1
            // 
            this.lblQQGroup1.AutoSize = true;
            this.lblQQGroup1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblQQGroup1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblQQGroup1.Location = new System.Drawing.Point(110, 506);
            this.lblQQGroup1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQQGroup1.Name = "lblQQGroup1";
            this.lblQQGroup1.Size = new System.Drawing.Size(124, 15);
            this.lblQQGroup1.TabIndex = 15;
            this.lblQQGroup1.Text = "一群：100000001";
            this.lblQQGroup1.Click += new System.EventHandler(this.lblQQGroup1_Click);
            this.lblQQGroup1.MouseEnter += new System.EventHandler(this.lblQQGroup1_MouseEnter);
            this.lblQQGroup1.MouseLeave += new System.EventHandler(this.lblQQGroup1_MouseLeave);
            // 
            // lblQQGroup2
            // 
            this.lblQQGroup2.AutoSize = true;
            this.lblQQGroup2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblQQGroup2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblQQGroup2.Location = new System.Drawing.Point(111, 521);
            this.lblQQGroup2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblQQGroup2.Name = "lblQQGroup2";
            this.lblQQGroup2.Size = new System.Drawing.Size(124, 15);
            this.lblQQGroup2.TabIndex = 16;
            this.lblQQGroup2.Text = "二群：100000002";
            this.lblQQGroup2.Click += new System.EventHandler(this.lblQQGroup2_Click);
            this.lblQQGroup2.MouseEnter += new System.EventHandler(this.lblQQGroup2_MouseEnter);
            this.lblQQGroup2.MouseLeave += new System.EventHandler(this.lblQQGroup2_MouseLeave);
            // 
            // lnkFaceBook
            // 
            this.lnkFaceBook.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkFaceBook.AutoSize = true;
            this.lnkFaceBook.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.lnkFaceBook.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkFaceBook.Location = new System.Drawing.Point(119, 460);
            this.lnkFaceBook.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkFaceBook.Name = "lnkFaceBook";
            this.lnkFaceBook.Size = new System.Drawing.Size(71, 15);
            this.lnkFaceBook.TabIndex = 17;
            this.lnkFaceBook.TabStop = true;
            this.lnkFaceBook.Text = "FaceBook";
            this.lnkFaceBook.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkFaceBook.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkFaceBook.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkFaceBook_LinkClicked);
            // 
            // lnkShare
            // 
            this.lnkShare.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkShare.AutoSize = true;
            this.lnkShare.DisabledLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.lnkShare.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkShare.Location = new System.Drawing.Point(210, 462);
            this.lnkShare.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lnkShare.Name = "lnkShare";
            this.lnkShare.Size = new System.Drawing.Size(47, 15);
            this.lnkShare.TabIndex = 18;
            this.lnkShare.TabStop = true;
            this.lnkShare.Text = "Share";
            this.lnkShare.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lnkShare.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(131)))), ((int)(((byte)(251)))));
            this.lnkShare.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkShare_LinkClicked);
            // 
            // SettingSubPanelAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lnkShare);
            this.Controls.Add(this.lnkFaceBook);
            this.Controls.Add(this.lblQQGroup2);
            this.Controls.Add(this.lblQQGroup1);
            this.Controls.Add(this.lblQQGroup);
            this.Controls.Add(this.lnkForum);
            this.Controls.Add(this.lnkHomePage);
            this.Controls.Add(this.lblCopyRight);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.picLogo);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "SettingSubPanelAbout";
            this.Padding = new System.Windows.Forms.Padding(0, 80, 0, 0);
            this.Controls.SetChildIndex(this.picLogo, 0);
            this.Controls.SetChildIndex(this.lblName, 0);
            this.Controls.SetChildIndex(this.lblVersion, 0);
            this.Controls.SetChildIndex(this.lblCopyRight, 0);
            this.Controls.SetChildIndex(this.lnkHomePage, 0);
            this.Controls.SetChildIndex(this.lnkForum, 0);
            this.Controls.SetChildIndex(this.lblQQGroup, 0);
            this.Controls.SetChildIndex(this.lblQQGroup1, 0);
            this.Controls.SetChildIndex(this.lblQQGroup2, 0);
            this.Controls.SetChildIndex(this.lnkFaceBook, 0);
            this.Controls.SetChildIndex(this.lnkShare, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
