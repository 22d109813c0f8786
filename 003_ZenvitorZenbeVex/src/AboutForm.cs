using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.ZenbeVex
{
	public class AboutForm : PopupForm
	{
		private IContainer components;
		private PictureBox picLogo;
		private Label lblName;
		private Label lblVersion;
		private Label lblCopyRight;
		private LinkLabel lnkHomePage;
		private LinkLabel lnkForum;
		private Label lblQQGroup;

		public static void ShowForm(Form owner, Point centerPoint)
		{
			AboutForm form = new AboutForm();
			form.Owner = owner;
			// A non-empty center point takes precedence. Otherwise the form centers on its owner
			// only when the owner exists, is visible and is not minimized. In every other case it
			// centers on the screen.
			if(centerPoint != Point.Empty)
			{
				form.StartPosition = FormStartPosition.Manual;
				form.StartCenterPoint = centerPoint;
			}
			else if(form.Owner == null || !form.Owner.Visible || form.Owner.WindowState == FormWindowState.Minimized)
			{
				form.StartPosition = FormStartPosition.CenterScreen;
			}
			else
			{
				form.StartPosition = FormStartPosition.CenterParent;
			}
			form.ShowDialog();
			form.Dispose();
		}

		private bool ShowQQGroup => AppSettings.Language == "ChineseSimplified";

		private AboutForm()
		{
			InitializeComponent();
			LoadVisualStyles();

			lblQQGroup.Visible = ShowQQGroup;

			if(!DesignMode)
				OnLanguageChanged();
		}

		private void lnkHomePage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FileManager.OpenUrl(Urls.HomePage);
		}

		private void lnkForum_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			FileManager.OpenUrl(Urls.Forum);
		}

		private void LoadVisualStyles()
		{
			picLogo.Image = ResMgr.Table.AboutLogo;

			lblName.Font = Fonts.Font20Bold;
			lblVersion.Font = lnkHomePage.Font = lnkForum.Font = lblQQGroup.Font = Fonts.Font14;
			lblCopyRight.Font = Fonts.Font11;
		}

		private void UpdateLayout()
		{
			SuspendLayout();
			int centerX = ClientRectangle.Left + ClientRectangle.Width / 2;
			// Each label is capped at 254 scaled pixels wide with no height limit, then centered.
			// For example, with centerX 139 and a preferred width of 100, Left becomes 89.
			foreach(Label ctrl in new Control[] { lblName, lblVersion, lblQQGroup, lblCopyRight, lnkHomePage, lnkForum })
			{//防止mac语言导致刷出
				ctrl.MaximumSize = DpiHelper.GetScaledSize(254, 0);
				ctrl.Left = centerX - ctrl.PreferredWidth / 2;
			}

			lnkForum.Top = lnkHomePage.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
			lblQQGroup.Top = lnkForum.Bottom + DpiHelper.GetScaledValue(8, ScaleXY.Y);
			lblCopyRight.Top = (ShowQQGroup ? lblQQGroup.Bottom : lnkForum.Bottom) + DpiHelper.GetScaledValue(24, ScaleXY.Y);
			Height = lblCopyRight.Bottom + DpiHelper.GetScaledValue(12, ScaleXY.Y);

			ResumeLayout();
		}

		private void OnLanguageChanged()
		{
			Text = App.Name;
			lblName.Text = App.Name;
			lblVersion.Text = App.Version;
			lnkHomePage.Text = LangEx.Get("OfficialWebsite");
			lnkForum.Text = LangEx.Get("Forum");
			lblCopyRight.Text = App.CopyRight.Replace("Ltd.", "Ltd.\n");

			UpdateLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.picLogo = new System.Windows.Forms.PictureBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.lblCopyRight = new System.Windows.Forms.Label();
			this.lnkHomePage = new System.Windows.Forms.LinkLabel();
			this.lnkForum = new System.Windows.Forms.LinkLabel();
			this.lblQQGroup = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
			this.SuspendLayout();
			// 
			// picLogo
			// 
			this.picLogo.Location = new System.Drawing.Point(75, 44);
			this.picLogo.Name = "picLogo";
			this.picLogo.Size = new System.Drawing.Size(128, 128);
			this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLogo.TabIndex = 0;
			this.picLogo.TabStop = false;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
			this.lblName.Location = new System.Drawing.Point(72, 201);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(77, 12);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "ZenbeVex";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.AutoSize = true;
			this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
			this.lblVersion.Location = new System.Drawing.Point(72, 233);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(155, 12);
			this.lblVersion.TabIndex = 2;
			this.lblVersion.Text = "V1.0.0 (Build 10/01/2016)";
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblCopyRight
			// 
			this.lblCopyRight.AutoSize = true;
			this.lblCopyRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.lblCopyRight.Location = new System.Drawing.Point(72, 353);
			this.lblCopyRight.Name = "lblCopyRight";
			this.lblCopyRight.Size = new System.Drawing.Size(185, 12);
			this.lblCopyRight.TabIndex = 3;
			this.lblCopyRight.Text = "Copyright 2016 Zenvitor Ltd.";
			this.lblCopyRight.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lnkHomePage
			// 
			this.lnkHomePage.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
			this.lnkHomePage.AutoSize = true;
			this.lnkHomePage.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
			this.lnkHomePage.Location = new System.Drawing.Point(72, 271);
			this.lnkHomePage.Name = "lnkHomePage";
			this.lnkHomePage.Size = new System.Drawing.Size(101, 12);
			this.lnkHomePage.TabIndex = 4;
			this.lnkHomePage.TabStop = true;
			this.lnkHomePage.Text = "Official website";
			this.lnkHomePage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lnkHomePage.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
			this.lnkHomePage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHomePage_LinkClicked);
			// 
			// lnkForum
			// 
			this.lnkForum.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
			this.lnkForum.AutoSize = true;
			this.lnkForum.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
			this.lnkForum.Location = new System.Drawing.Point(72, 290);
			this.lnkForum.Name = "lnkForum";
			this.lnkForum.Size = new System.Drawing.Size(101, 12);
			this.lnkForum.TabIndex = 5;
			this.lnkForum.TabStop = true;
			this.lnkForum.Text = "Official website";
			this.lnkForum.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lnkForum.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(171)))), ((int)(((byte)(255)))));
			this.lnkForum.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkForum_LinkClicked);
			// 
			// lblQQGroup
			// 
			this.lblQQGroup.AutoSize = true;
			this.lblQQGroup.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
			this.lblQQGroup.Location = new System.Drawing.Point(72, 321);
			this.lblQQGroup.Name = "lblQQGroup";
			this.lblQQGroup.Size = new System.Drawing.Size(143, 12);
			this.lblQQGroup.TabIndex = 6;
			this.lblQQGroup.Text = "用户交流QQ群：000000000";
			this.lblQQGroup.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// AboutForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(278, 420);
			this.Controls.Add(this.lblQQGroup);
			this.Controls.Add(this.lnkForum);
			this.Controls.Add(this.lnkHomePage);
			this.Controls.Add(this.lblCopyRight);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.picLogo);
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
